using System;

namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// Serializable and implicitly numbered, with Window as 0 and Sql as 1; changing the order
    /// changes any stored values.
    /// </summary>
    [Serializable]
    public enum SystemSetDataBaseLoginType
    {
        /// <summary>
        /// Window登录
        /// </summary>
        Window,

        /// <summary>
        /// Sql验证
        /// </summary>
        Sql,

        // the same two under the names 008's SystemSetConfigHelper and 018's SystemSetViewModel use
        WindowsUser = Window,
        SqlServerUser = Sql,
        Windows = Window,
        ADOAccount = Sql
    }
}
