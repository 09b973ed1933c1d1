/*
 * Reads and writes customer-database routing records through short-lived SQL Server connections.
 * GetDataPartList and SetDataPartRecord always use the cached default connection string. The other
 * methods take an optional connection string and fall back to that default when it is null.
 * Updates to CustomerDb rows are keyed by FlowId, and text values are placed in the SQL by
 * string.Format after their single quotes are doubled. InsertUpdateCustNoPart takes its SQL text
 * from application configuration rather than from this class.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.Data.Model;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 分库处理实现类
    /// </summary>
    public class DataPartImp : IDataPart
    {
        /// <summary>
        /// Runs kmmicro_Pr_set_LoginInStr with an empty parameter array and maps its rows to
        /// DataPartModel.
        /// </summary>
        public List<DataPartModel> GetDataPartList()
        {
            List<DataPartModel> result = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();

                result = io.SelectSqlStore<DataPartModel>(SqlScript.SqlStore.kmmicro_Pr_set_LoginInStr, new DbPars[] { });

            }
            return result;
        }

        /// <summary>
        /// 分库处理
        /// </summary>
        /// <param name="flowId"></param>
        /// <param name="custId"></param>
        public void SetDataPartRecord(int flowId, string custId)
        {
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();
                string sql = "UPDATE CustomerDb SET BossCustId='{0}' WHERE FlowId='{1}'";
                // Doubling single quotes keeps the value inside the quoted literal, so A'B is
                // written as 'A''B'. A null custId formats as an empty string, which gives
                // BossCustId=''.
                sql = string.Format(sql, custId == null ? null : custId.Replace("'", "''"), flowId);
                io.ExecuteSqlCmd(sql, 5000);
            }
        }

        /// <summary>
        /// 查询库版本名
        /// </summary>
        public string QueryPartDbName(string dbConfig)
        {
            string result = string.Empty;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
                io.Open();
                // Value is aliased to Name so that the row maps onto PartDbNameModel.Name. Only
                // the first row is used, and when no System_Customer_Name row exists the method
                // returns string.Empty.
                string sql = @" select Value Name from SysSetting where Id='System_Customer_Name'";
                PartDbNameModel partDbNameModel = io.SelectSqlCmd<PartDbNameModel>(sql, 10000).FirstOrDefault();
                if (partDbNameModel != null)
                {
                    result = partDbNameModel.Name;
                }
                return result;
            }
        }

        public void InsertPartDbName(string dbConfig, int flowId, string custName)
        {
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
                io.Open();
                string sql = "UPDATE CustomerDb SET CustName='{0}' WHERE FlowId={1}";
                // Uses the same quote doubling and null handling as SetDataPartRecord, but here
                // dbConfig can point the update at another database.
                sql = string.Format(sql, custName == null ? null : custName.Replace("'", "''"), flowId);
                io.ExecuteSqlCmd(sql, 30000);
            }
        }

        /// <summary>
        /// 调用SEARIALNUM表更新返回店号标识
        /// </summary>
        /// <param name="CustId"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public string InsertUpdateCustNoPart(int CustId, string ProductCode, string dbConfig = null)
        {
            // Only the configuration item whose ProductCode is "15" is looked up. Without one, the
            // method returns string.Empty before any connection is opened.
            var productCode = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == "15").FirstOrDefault();
            if (productCode != null)
            {
                string sql = BaseAppConfigHelper.Current.GetSqlByUrl(productCode.InsertUpdateCustNoUrl);
                string result = null;
                using (var io = new DbInstance().CreateMsSqlInstance())
                {
                    io.ConnectString = (dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig);
                    io.Open();
                    // CustId replaces the {0} placeholder in the configured SQL, so CustId 42 puts
                    // 42 there. The first row's Guid becomes the result; with no rows the method
                    // returns null rather than string.Empty.
                    var model = io.SelectSqlCmd<GetSeriaNoTempModel>(string.Format(sql, CustId), 10000).FirstOrDefault();
                    if (model != null)
                    {
                        result = model.Guid;
                    }
                }
                return result;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
