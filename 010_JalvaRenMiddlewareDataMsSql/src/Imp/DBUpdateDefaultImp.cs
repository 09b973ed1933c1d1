/*
 * Fallback that AbsDBUpdate.Create picks when a product has no configured URL and its code is not
 * 15; it does no database work.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 拉取云端机构数据操作默认实现
    /// </summary>
    public class DBUpdateDefaultImp : AbsDBUpdate
    {
        /// <summary>
        /// 拉取云端机构数据
        /// </summary>
        /// <param name="CustId">客户id</param>
        /// <returns></returns>
        public override string InsertUpdateCustNo(int CustId, string dbConfig = null)
        {
            // Always returns an empty string and ignores both CustId and dbConfig.
            string insertSqlCustNo = "";
            return insertSqlCustNo;
        }
    }
}
