/*
 * Closed set of named log-type singletons kept in a static case-insensitive registry;
 * LoadAllowSysLogType maps a configured name back to its single instance, so callers can compare
 * by reference.
 */
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 日志类型。每个名称只有一个实例，所以可直接比较引用，也可作字典键；
    /// 名称同时是日志配置文件中该类型节点的名称。
    /// </summary>
    public sealed class AllowLogType
    {
        /// <summary>
        /// Must stay above the instance fields: static initializers run in text order and each
        /// constructor below adds itself here, so a later declaration would leave this null during
        /// registration.
        /// </summary>
        private static readonly Dictionary<string, AllowLogType> _types = new Dictionary<string, AllowLogType>(StringComparer.OrdinalIgnoreCase);

        public static readonly AllowLogType Debug = new AllowLogType("Debug");
        public static readonly AllowLogType Error = new AllowLogType("Error");
        public static readonly AllowLogType Info = new AllowLogType("Info");
        public static readonly AllowLogType Pda = new AllowLogType("Pda");
        public static readonly AllowLogType Sys = new AllowLogType("Sys");
        public static readonly AllowLogType Notice = new AllowLogType("Notice");

        private AllowLogType(string name)
        {
            Name = name;
            // Add throws on a duplicate name, compared case-insensitively, so two types can't
            // share one name.
            _types.Add(name, this);
        }

        public string Name { get; private set; }

        /// <summary>
        /// 按名称取日志类型（不区分大小写、忽略首尾空白），未知名称返回null
        /// </summary>
        public static AllowLogType LoadAllowSysLogType(string name)
        {
            AllowLogType logType;
            // Trim lets " info " match Info; a null or unknown name falls through to null.
            if (name != null && _types.TryGetValue(name.Trim(), out logType))
            {
                return logType;
            }
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
