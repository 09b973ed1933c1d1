/*
 * Gives one shared instance that reads a named row's Value, EncryKey and EncryIndex from
 * SysSoftWareAuth with a parameterised query. The row is returned still encrypted.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.PDA.VersionUpload
{
    /// <summary>
    /// 版本上报用的数据：软件授权表(SysSoftWareAuth)中的加密值(由调用方解密)
    /// </summary>
    public class VersionUploadDI
    {
        /// <summary>
        /// Created once when the type is initialised. Instance hands every caller this same object,
        /// and the class holds no other fields.
        /// </summary>
        private static readonly VersionUploadDI _instance = new VersionUploadDI();

        public static VersionUploadDI Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 授权表中名为name的行(Value、EncryKey、EncryIndex)；没有时为null
        /// </summary>
        public SelectOrganNoTempModelByWx GetSysSoftWareAuth(string name)
        {
            return DBHelper.Instance.GetModel<SelectOrganNoTempModelByWx>(ProcessRMType.SQL, "select Value,EncryKey,EncryIndex from dbo.SysSoftWareAuth where Name=@Name",
                new[] { PdaSql.Str("@Name", name, 50) }, DbModelType.SqlServer);
        }
    }
}
