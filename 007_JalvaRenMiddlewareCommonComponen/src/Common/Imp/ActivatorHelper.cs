/*
 * Creates objects from a Type or a type name, returning null for a null type, a blank name, or a
 * name that does not resolve.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 按类型或类型名创建实例
    /// </summary>
    public class ActivatorHelper
    {
        /// <summary>
        /// 用参数args调用匹配的构造函数创建type的实例；args为null时用无参构造函数
        /// </summary>
        public static object CreateInstance(Type type, object[] args)
        {
            if (type == null)
            {
                return null;
            }
            // Any non-null args, even an empty array, goes to the overload that picks a
            // constructor matching the argument types; constructor errors are not caught.
            return args == null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// typeName为程序集限定类型名(“命名空间.类, 程序集”)；类型找不到时返回null
        /// </summary>
        public static object CreateInstance(string typeName, object[] args)
        {
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return null;
            }
            // Passing false makes an unknown name give null instead of throwing.
            Type type = Type.GetType(typeName.Trim(), false);
            return CreateInstance(type, args);
        }
    }
}
