using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// Shared look-ups about the connected branch database.
    /// </summary>
    public static class CommonFun
    {
        /// <summary>
        /// Tells which back office the branch database belongs to: a database that holds the
        /// Tris item-supplier procedure is a Tris database.
        /// </summary>
        public static MsNetProductType GetMsNetProductType()
        {
            string count = DBHelper.Instance.GetModelStr(ProcessRMType.SQL,
                "select count(1) from sysobjects where name = @name and xtype = 'P'",
                new DbPars[] { new DbPars { SqlDbType = SqlDbType.VarChar, Size = 128, ParameterName = "@name", Value = "tris_pr_get_item_sup_ext" } });
            return !string.IsNullOrWhiteSpace(count) && count.Trim() != "0" ? MsNetProductType.Tris : MsNetProductType.Default;
        }
    }
}
