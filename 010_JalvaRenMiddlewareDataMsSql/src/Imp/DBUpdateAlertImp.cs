/*
 * Fetches one GUID for a customer from SQL Server, using a SQL template that the app config gives
 * for this instance's ProductCode; subclasses reuse this lookup by supplying their own
 * ProductCode.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 超市、中药、眼镜、鞋帽错层Imp
    /// </summary>
    public class DBUpdateAlertImp : AbsDBUpdate
    {

        /// <summary>
        /// 拉取云端机构数据
        /// </summary>
        /// <param name="CustId">客户id</param>
        /// <returns></returns>
        public override string InsertUpdateCustNo(int CustId, string dbConfig = null)
        {
            // ProductCode comes from the instance, set by AbsDBUpdate.Create or preset by a
            // subclass; with no matching config item the result is an empty string.
            BaseAppConfigItem item = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == ProductCode).FirstOrDefault();
            if (item != null)
            {
                string sql = BaseAppConfigHelper.Current.GetSqlByUrl(item.InsertUpdateCustNoUrl);
                if (string.IsNullOrWhiteSpace(sql))
                {
                    return "";
                }
                string guid = null;
                using (var dbSqlOpr = new DbInstance().CreateMsSqlInstance())
                {
                    dbSqlOpr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                    dbSqlOpr.Open();
                    // The template is filled by string.Format, so its {0} placeholder receives
                    // CustId (for example 42), and only the first returned row is read.
                    var temp = dbSqlOpr.SelectSqlCmd<GetSeriaNoTempModel>(string.Format(sql, CustId), 10000).FirstOrDefault();
                    if (temp != null)
                    {
                        guid = temp.Guid;
                    }
                }
                // This is null rather than empty when the query returns no row.
                return guid;
            }
            return string.Empty;
        }

    }
}
