using System;
using System.Xml.Serialization;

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

        // the same two under the names 008's SystemSetConfigHelper and 018's SystemSetViewModel use
        // (Windows, the member above Sql, keeps Sql numbered 1; XmlIgnore keeps Window and Sql the names the stored config is written with)
        [XmlIgnore] SqlServerUser = Sql,
        [XmlIgnore] ADOAccount = Sql,
        [XmlIgnore] WindowsUser = Window,
        [XmlIgnore] Windows = Window,

        /// <summary>
        /// Sql验证
        /// </summary>
        Sql
    }
}
