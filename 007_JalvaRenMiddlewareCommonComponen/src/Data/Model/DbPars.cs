/*
 * Holds the settings of one database command parameter (types, direction, nullability, name, size
 * and value), plus an exception raised when no usable database model type has been set.
 */
using System;
using System.Data;

namespace JalvaRen.Middleware.Common.Component.Data.Model
{
    #region MyRegion
    /// <summary>
    /// 数据库参数类,返回的参数值请去该类的ReturnValue属性去取
    /// </summary>
    public class DbPars
    {
        public SqlDbType SqlDbType { get; set; }

        public DbType DbType { get; set; }

        public ParameterDirection Direction { get; set; }

        public bool IsNullable { get; set; }

        public string ParameterName { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The message text is fixed by the Message override below and never comes from the caller.
    /// </summary>
    public class NotDbSetException : Exception
    {
        public override string Message
        {
            get
            {
                return "未设置可用数据库模型类型,请提供初始设置!";
            }
        }
    }
    #endregion
}
