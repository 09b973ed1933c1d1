/*
 * Runs setup and synchronisation queries against SQL Server: database listing and connection
 * tests, branch, serial and organisation numbers, row-version bookkeeping, member types and
 * data-partition calls. Most public methods open their own connection through CreateDb inside a
 * using block, run one script or procedure, and close it again; dbConfig selects the connection
 * string, and null means the cached default. Per-product methods get their script from
 * GetConfigSql. The private SelectFirst and InsertUpdateSerial helpers return a null or empty
 * result without connecting when that script is blank. The partition region forwards to a new
 * DataPartImp on each call.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 数据库基础操作实现
    /// 固定脚本取自 SqlScript.SqlCmd；按产品配置的脚本取自 BaseAppConfig 中该产品的脚本地址。
    /// 产品没有对应脚本（常量为空或未配置地址）时不连接数据库，直接返回空值。
    /// </summary>
    public class DataBaseImp : AbsBataBaseImp
    {
        /// <summary>
        /// 查询超时
        /// </summary>
        private const int SqlTimeOut = 10000;

        #region 连接

        /// <summary>
        /// 打开数据库连接；dbConfig 为 null 时使用缓存的连接字符串
        /// </summary>
        protected virtual IDbSqlOpr CreateDb(string dbConfig)
        {
            // A new connection is created and opened on every call. The caller owns it and must
            // dispose it, which every use in this class does with using.
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // Only null falls back to the cached string; an empty string is passed through as it
            // is.
            io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
            io.Open();
            return io;
        }

        /// <summary>
        /// Windows 身份验证连接字符串
        /// </summary>
        private static string WinConnectString(string serviceName, string databaseName)
        {
            // Example: serviceName "." and databaseName "master" give "Data Source=.;Integrated
            // Security=True; Initial Catalog=master".
            return string.Format("Data Source={0};Integrated Security=True; Initial Catalog={1}", serviceName, databaseName);
        }

        /// <summary>
        /// Sql Server 身份验证连接字符串
        /// </summary>
        private static string AccountConnectString(string serviceName, string databaseName, string loginName, string loginPass)
        {
            // The placeholders differ from the parameter order: {1} is the login, {2} the password
            // and {3} the database.
            return string.Format("Data Source={0};User ID={1};Password={2}; Initial Catalog={3}", serviceName, loginName, loginPass, databaseName);
        }

        #endregion

        #region 脚本

        /// <summary>
        /// 产品的配置项
        /// </summary>
        private static BaseAppConfigItem GetConfigItem(string productCode)
        {
            // When several items share a product code, the first in configuration order wins; no
            // match gives null.
            return BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == productCode).FirstOrDefault();
        }

        /// <summary>
        /// 按产品配置的脚本地址读取脚本；没有配置时返回空串
        /// </summary>
        private static string GetConfigSql(string productCode, Func<BaseAppConfigItem, string> urlSelector)
        {
            BaseAppConfigItem item = GetConfigItem(productCode);
            // A missing item and a blank URL both lead to the empty result below, and no script is
            // fetched.
            string url = item == null ? null : urlSelector(item);
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }
            return BaseAppConfigHelper.Current.GetSqlByUrl(url);
        }

        /// <summary>
        /// 执行查询取第一行；脚本为空时返回 null
        /// </summary>
        private T SelectFirst<T>(string sql, string dbConfig) where T : class
        {
            // A blank script returns null before CreateDb, so no connection is opened for products
            // that lack the script.
            if (string.IsNullOrWhiteSpace(sql))
            {
                return null;
            }
            using (var io = CreateDb(dbConfig))
            {
                // Only the first mapped row is used; a query with no rows gives null.
                return io.SelectSqlCmd<T>(sql, SqlTimeOut).FirstOrDefault();
            }
        }

        /// <summary>
        /// 执行带参数的查询取第一行；脚本为空时返回 null
        /// </summary>
        private T SelectFirst<T>(string sql, string dbConfig, DbPars[] dbPars) where T : class
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return null;
            }
            using (var io = CreateDb(dbConfig))
            {
                // This overload passes no SqlTimeOut to SelectSqlCmd, unlike the one above.
                return io.SelectSqlCmd<T>(sql, dbPars).FirstOrDefault();
            }
        }

        /// <summary>
        /// 行版本脚本的参数
        /// </summary>
        private static DbPars[] RowVersionPars(string productCode, string branchNo, string timestamp)
        {
            // The same three parameters go to every row-version script. Callers pass null for
            // values a script does not use, e.g. the timestamp for the max and timestamp queries.
            return new DbPars[]
            {
                new DbPars { SqlDbType = SqlDbType.VarChar, Size = 20, Direction = ParameterDirection.Input, ParameterName = "@ProductCode", Value = productCode },
                new DbPars { SqlDbType = SqlDbType.VarChar, Size = 30, Direction = ParameterDirection.Input, ParameterName = "@BranchNo", Value = branchNo },
                new DbPars { SqlDbType = SqlDbType.VarChar, Size = 100, Direction = ParameterDirection.Input, ParameterName = "@TimeStamp", Value = timestamp }
            };
        }

        /// <summary>
        /// 写入序列号脚本（脚本中 {0} 为新序列号）并返回库中的序列号
        /// </summary>
        private string InsertUpdateSerial(string sql, string dbConfig, string serialNo)
        {
            // A blank script returns string.Empty here, while a script that returns no row gives
            // null below.
            if (string.IsNullOrWhiteSpace(sql))
            {
                return string.Empty;
            }
            // A blank serialNo is replaced by a new Guid string. The fixed-script overloads always
            // pass null, so they write a fresh Guid on each call.
            string newSerialNo = string.IsNullOrWhiteSpace(serialNo) ? Guid.NewGuid().ToString() : serialNo;
            // Single quotes in the serial are doubled so the value stays inside the script's
            // quoted literal, e.g. a'b becomes a''b. The script must contain {0}, and any other
            // braces in it must be doubled for string.Format.
            GetSeriaNoTempModel model = SelectFirst<GetSeriaNoTempModel>(string.Format(sql, newSerialNo.Replace("'", "''")), dbConfig);
            return model == null ? null : model.Guid;
        }

        private string SelectBranchNo(string sql, string dbConfig = null)
        {
            // dbConfig defaults to null, so the fixed-script overloads below query the cached
            // default connection.
            return SelectFirst<SelectBranchNoTempModel>(sql, dbConfig)?.TempBranchNo;
        }

        private string SelectBranchType(string sql, string dbConfig = null)
        {
            return SelectFirst<SelectBranchTypeTempModel>(sql, dbConfig)?.TempBranchType;
        }

        private BranchInfoV1Model QueryOfflineBranchInfo(string sql, string dbConfig = null)
        {
            return SelectFirst<BranchInfoV1Model>(sql, dbConfig);
        }

        #endregion

        #region 数据库名

        public override List<DataBaseNameModel> GetDataBaseNameList(string serviceName)
        {
            // Databases are listed through a connection to master.
            return GetDataBaseNameListByConntr(WinConnectString(serviceName, "master"));
        }

        public override List<DataBaseNameModel> GetDataBaseNameList(string serviceName, string loginName, string loginPass)
        {
            return GetDataBaseNameListByConntr(AccountConnectString(serviceName, "master", loginName, loginPass));
        }

        public override List<DataBaseNameModel> GetDataBaseNameListByConntr(string Conntr)
        {
            using (var io = CreateDb(Conntr))
            {
                // Unlike the SelectFirst helpers, this does not check the script and always
                // connects.
                return io.SelectSqlCmd<DataBaseNameModel>(SqlCmd.QueryDataBaseName, SqlTimeOut);
            }
        }

        /// <summary>
        /// 能连上该库返回 true；连接失败抛出异常
        /// </summary>
        public override bool TestDataBaseName(string serviceName, string databaseName)
        {
            using (var io = CreateDb(WinConnectString(serviceName, databaseName)))
            {
                // Open already ran inside CreateDb, so reaching this line means the connection
                // opened, and the state check confirms it.
                return io.State == ConnectionState.Open;
            }
        }

        public override bool TestDataBaseName(string serviceName, string databaseName, string loginName, string loginPass)
        {
            using (var io = CreateDb(AccountConnectString(serviceName, databaseName, loginName, loginPass)))
            {
                return io.State == ConnectionState.Open;
            }
        }

        #endregion

        #region 门店

        /// <summary>
        /// 总部库的门店列表：微信版（配置了 InsertUpdateCustNoUrl）读取分类及门店，其余读取总部及分店
        /// </summary>
        public override IEnumerable<BranchInfoModel> SelectAllBranchsFromHQ(string productCode, string dbConfig = null)
        {
            // The script is chosen from configuration alone, before the connection is opened.
            string sql = CheckConfigVersionByWx(productCode) ? SqlCmd.QueryWXAllBranchInfos : SqlCmd.QueryNewAllBranchInfos;
            using (var io = CreateDb(dbConfig))
            {
                return io.SelectSqlCmd<BranchInfoModel>(sql, SqlTimeOut);
            }
        }

        public override BranchInfoV1Model QueryOfflineBranchInfoByConfig(string productCode, string dbConfig)
        {
            // A missing item or a blank QueryOfflineBranchInfoSqlUrl gives null without
            // connecting.
            return QueryOfflineBranchInfo(GetConfigSql(productCode, n => n.QueryOfflineBranchInfoSqlUrl), dbConfig);
        }

        /// <summary>
        /// The fixed-script variants use the cached connection and differ only in the SqlCmd
        /// constant.
        /// </summary>
        public override BranchInfoV1Model QueryOfflineBranchInfo_v1() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_v1); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_v2() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_v2); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_YS() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_YS); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_CSZM() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_CSZM); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_WX() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_WX); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_ZY() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_ZY); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_CX() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_CX); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_CZZJ() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_CZZJ); }
        public override BranchInfoV1Model QueryOfflineBranchInfo_MY() { return QueryOfflineBranchInfo(SqlCmd.QueryOfflineBranchInfo_MY); }

        public override string SelectBranchNoByConfig(string productCode, string dbConfig)
        {
            // A missing item or a blank SelectBranchNoSqlUrl gives null without connecting.
            return SelectBranchNo(GetConfigSql(productCode, n => n.SelectBranchNoSqlUrl), dbConfig);
        }

        /// <summary>
        /// Same pattern for branch numbers: a fixed script on the default connection, null when the
        /// script is blank or returns no row.
        /// </summary>
        public override string SelectWXBranchNo() { return SelectBranchNo(SqlCmd.SelectWXBranchNo); }
        public override string SelectLYBranchNo() { return SelectBranchNo(SqlCmd.SelectLYBranchNo); }
        public override string SelectYDBranchNo() { return SelectBranchNo(SqlCmd.SelectYDBranchNo); }
        public override string SelectBranchNo() { return SelectBranchNo(SqlCmd.SelectBranchNo); }
        public override string SelectBranchNoByYZB() { return SelectBranchNo(SqlCmd.SelectBranchNoByYZB); }
        public override string SelectBranchNoByYS() { return SelectBranchNo(SqlCmd.SelectBranchNoByYS); }
        public override string SelectBranchNoByCSZM() { return SelectBranchNo(SqlCmd.SelectBranchNoByCSZM); }
        public override string SelectBranchNoByWX() { return SelectBranchNo(SqlCmd.SelectBranchNoByWX); }
        public override string SelectBranchNoByZY() { return SelectBranchNo(SqlCmd.SelectBranchNoByZY); }
        public override string SelectBranchNoByCX() { return SelectBranchNo(SqlCmd.SelectBranchNoByCX); }
        public override string SelectBranchNoByCZZJ() { return SelectBranchNo(SqlCmd.SelectBranchNoByCZZJ); }
        public override string SelectBranchNoByMY() { return SelectBranchNo(SqlCmd.SelectBranchNoByMY); }

        public override string SelectBranchTypeByConfig(string productCode, string dbConfig)
        {
            // A missing item or a blank SelectBranchTypeSqlUrl gives null without connecting.
            return SelectBranchType(GetConfigSql(productCode, n => n.SelectBranchTypeSqlUrl), dbConfig);
        }

        /// <summary>
        /// Fixed scripts on the default connection, in the same pattern as the branch-number
        /// variants.
        /// </summary>
        public override string SelectBranchType() { return SelectBranchType(SqlCmd.SelectBranchType); }
        public override string SelectBranchTypeByYZB() { return SelectBranchType(SqlCmd.SelectBranchTypeByYZB); }
        public override string SelectBranchTypeByYS() { return SelectBranchType(SqlCmd.SelectBranchTypeByYS); }
        public override string SelectBranchTypeByCSZM() { return SelectBranchType(SqlCmd.SelectBranchTypeByCSZM); }
        public override string SelectBranchTypeByWX() { return SelectBranchType(SqlCmd.SelectBranchTypeByWX); }
        public override string SelectBranchTypeByZY() { return SelectBranchType(SqlCmd.SelectBranchTypeByZY); }
        public override string SelectBranchTypeByCX() { return SelectBranchType(SqlCmd.SelectBranchTypeByCX); }
        public override string SelectBranchTypeByCZZJ() { return SelectBranchType(SqlCmd.SelectBranchTypeByCZZJ); }
        public override string SelectBranchTypeByMY() { return SelectBranchType(SqlCmd.SelectBranchTypeByMY); }

        #endregion

        #region 序列号、机构号

        /// <summary>
        /// 按产品配置的脚本写入序列号；serialNo 为空时写入新的 Guid。库中已有序列号时脚本返回原序列号
        /// </summary>
        public override string InsertUpdateSerialByConfig(string productCode, string dbConfig = null, string serialNo = null)
        {
            // There are three outcomes: string.Empty when the product has no script, null when the
            // script returns no row, and otherwise the serial the database holds.
            return InsertUpdateSerial(GetConfigSql(productCode, n => n.InsertUpdateSeriaNoSqlUrl), dbConfig, serialNo);
        }

        /// <summary>
        /// The fixed scripts always run on the default connection with a newly generated Guid.
        /// </summary>
        public override string InsertUpdateSeriaNo() { return InsertUpdateSerial(SqlCmd.InsertUpdateSeriaNo, null, null); }
        public override string InsertUpdateSeriaNoByYZB() { return InsertUpdateSerial(SqlCmd.InsertUpdateSeriaNoByYZB, null, null); }
        public override string InsertUpdateSerialNoByYS() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByYS, null, null); }
        public override string InsertUpdateSerialNoByCSZM() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByCSZM, null, null); }
        public override string InsertUpdateSerialNoByWX() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByWX, null, null); }
        public override string InsertUpdateSerialNoByZY() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByZY, null, null); }
        public override string InsertUpdateSerialNoByCX() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByCX, null, null); }
        public override string InsertUpdateSerialNoByCZZJ() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByCZZJ, null, null); }
        public override string InsertUpdateSerialNoByMY() { return InsertUpdateSerial(SqlCmd.InsertUpdateSerialNoByMY, null, null); }

        /// <summary>
        /// 掉用机构号方法后清除门店序列号（产品配置的 DeleteSerialNo 脚本）
        /// </summary>
        public override void DeleteSerialNo(string productCodee, string dbConfig)
        {
            // When no script is configured there is nothing to delete, and the method returns
            // without connecting.
            string sql = GetConfigSql(productCodee, n => n.DeleteSerialNo);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return;
            }
            using (var io = CreateDb(dbConfig))
            {
                io.ExecuteSqlCmd(sql, SqlTimeOut);
            }
        }

        /// <summary>
        /// 拉取云端机构数据（按产品选择实现）
        /// </summary>
        public override string InsertUpdateCustNoByConfig(string productCode, int CustId, string dbConfig = null)
        {
            // dbConfig and CustId are passed on unchanged, and no configuration is read here.
            return AbsDBUpdate.Create(productCode).InsertUpdateCustNo(CustId, dbConfig);
        }

        /// <summary>
        /// 按产品配置的脚本查询机构号
        /// </summary>
        public override string SelectOrganNoSerial(string productCode, string dbConfig)
        {
            // The ?. operator turns both a missing script and an empty result into null.
            return SelectFirst<SelectOrganNoTempModel>(GetConfigSql(productCode, n => n.SelectOrganNoSqlUrl), dbConfig)?.OrganNo;
        }

        /// <summary>
        /// 读取软件授权表的经销商编号（ReSellerId）并按产品解密
        /// </summary>
        public override string SelectOrganNo(string productCode, string dbConfig)
        {
            // Uses a fixed script, unlike SelectOrganNoSerial. Value, EncryKey and EncryIndex from
            // the row all feed the product-specific decryption.
            SelectOrganNoTempModelByWx model = SelectFirst<SelectOrganNoTempModelByWx>(SqlCmd.SelectOrganNo, dbConfig);
            if (model == null)
            {
                return null;
            }
            return SysSoftWareAuthDecryptHelper.DecryGarvoVioAuthTableByProduct(productCode, model.Value, model.EncryKey, model.EncryIndex);
        }

        /// <summary>
        /// 读取加密锁号（sys_t_system 中的 reg_dogid）
        /// </summary>
        public override string GetDogNoByPB(string dbConfig)
        {
            // The variable id goes in as a parameter rather than into the text; a missing row
            // gives null.
            return SelectFirst<DogNoModel>("select sys_var_value as [Key] from sys_t_system where sys_var_id = @sys_var_id", dbConfig, new DbPars[]
            {
                new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, Direction = ParameterDirection.Input, ParameterName = "@sys_var_id", Value = "reg_dogid" }
            })?.Key;
        }

        #endregion

        #region 行版本

        public override string QueryMaxRowVersion(string productCode)
        {
            // Delegates with a null branch, for callers that do not split by branch.
            return QueryMaxRowVersion(productCode, null);
        }

        /// <summary>
        /// 产品配置的 QueryMaxRowVersion 脚本，参数 @ProductCode、@BranchNo（不分门店时为 null）
        /// </summary>
        public override string QueryMaxRowVersion(string productCode, string branchNo)
        {
            // Always runs on the default connection, since dbConfig is null, and @TimeStamp is
            // sent as null.
            return SelectFirst<MaxRowVersion>(GetConfigSql(productCode, n => n.QueryMaxRowVersion), null, RowVersionPars(productCode, branchNo, null))?.RowVersion;
        }

        public override int QueryCountRowVersion(string productCode, string timestamp)
        {
            // Delegates with a null branch and passes the timestamp through.
            return QueryCountRowVersion(productCode, null, timestamp);
        }

        /// <summary>
        /// 产品配置的 QueryCountRowVersion 脚本，参数 @ProductCode、@BranchNo、@TimeStamp；没有脚本或结果时为 0
        /// </summary>
        public override int QueryCountRowVersion(string productCode, string branchNo, string timestamp)
        {
            CountRowVersion model = SelectFirst<CountRowVersion>(GetConfigSql(productCode, n => n.QueryCountRowVersion), null, RowVersionPars(productCode, branchNo, timestamp));
            // 0 is returned both when the script is missing and when it returns no row.
            return model == null ? 0 : model.Num;
        }

        /// <summary>
        /// 产品配置的 QueryRowVersionTimestamp 脚本，返回第一行第一列
        /// </summary>
        public override string QueryRowVersionTimestamp(string productCode, string branchNo)
        {
            string sql = GetConfigSql(productCode, n => n.QueryRowVersionTimestamp);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return null;
            }
            // Runs as CommandType.Text into a DataSet, not a mapped model, so only the first
            // cell's position matters, not its column name.
            using (var io = CreateDb(null))
            {
                DataSet ds = io.SelectSqlByDataSet(sql, CommandType.Text, RowVersionPars(productCode, branchNo, null), SqlTimeOut);
                // No DataSet, no table, no row, or a database null in the first cell all give
                // null.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0][0] == DBNull.Value)
                {
                    return null;
                }
                // Convert.ToString turns the non-null cell, whatever its type, into its string
                // form.
                return Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
        }

        /// <summary>
        /// 产品配置的 InsertUpdateRowVersionTimestamp 脚本，参数 @ProductCode、@BranchNo、@TimeStamp
        /// </summary>
        public override void InsertUpdateRowVersionTimestamp(string productCode, string branchNo, string timestamp)
        {
            string sql = GetConfigSql(productCode, n => n.InsertUpdateRowVersionTimestamp);
            if (string.IsNullOrWhiteSpace(sql))
            {
                // Without a script nothing is written and no connection is opened.
                return;
            }
            using (var io = CreateDb(null))
            {
                // Runs on the default connection and, unlike most calls here, passes no
                // SqlTimeOut.
                io.ExecuteSqlCmd(sql, RowVersionPars(productCode, branchNo, timestamp));
            }
        }

        #endregion

        #region 配置检查

        /// <summary>
        /// 产品配置的 CheckVersionSqlUrl 脚本返回 IsCheckVersion=1 时为 true；产品没有该脚本时不检查，返回 true
        /// </summary>
        public override bool CheckConfigVersion(string productCode)
        {
            string sql = GetConfigSql(productCode, n => n.CheckVersionSqlUrl);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return true;
            }
            VersionCheckModel model = SelectFirst<VersionCheckModel>(sql, null);
            // Example: a row with IsCheckVersion 1 gives true; 0, any other value or no row gives
            // false.
            return model != null && model.IsCheckVersion == 1;
        }

        /// <summary>
        /// 产品配置了 InsertUpdateCustNoUrl 即为微信方式连接云端（同 AbsDBUpdate.Create）
        /// </summary>
        public override bool CheckConfigVersionByWx(string productCode)
        {
            // No database call is made, and a product with no configuration item gives false.
            BaseAppConfigItem item = GetConfigItem(productCode);
            return item != null && !string.IsNullOrWhiteSpace(item.InsertUpdateCustNoUrl);
        }

        #endregion

        #region 其它

        /// <summary>
        /// 产品配置的 CloudOrderAllAccountIdSqlUrl 脚本
        /// </summary>
        public override List<BindingAccountSyncData> SelectCloudOrderAccountId(string productCode, string dbConfig)
        {
            string sql = GetConfigSql(productCode, n => n.CloudOrderAllAccountIdSqlUrl);
            if (string.IsNullOrWhiteSpace(sql))
            {
                // The result is an empty list, not null, when the product has no script.
                return new List<BindingAccountSyncData>();
            }
            using (var io = CreateDb(dbConfig))
            {
                return io.SelectSqlCmd<BindingAccountSyncData>(sql, SqlTimeOut);
            }
        }

        /// <summary>
        /// 会员类别（ss_pr_get_viptype_list）
        /// </summary>
        public override List<VipGetUiModel> GetVipGetList(string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                // The procedure gets an empty parameter array, and its type_no and type_name
                // become TypeNo and TypeName on each UI model.
                return io.SelectSqlStore<SsPrGetVipType>(SqlStore.ss_pr_get_viptype_list, new DbPars[] { })
                    .Select(n => new VipGetUiModel { TypeNo = n.type_no, TypeName = n.type_name }).ToList();
            }
        }

        /// <summary>
        /// 清理自助收银临时单据（ss_pr_delete_saless）
        /// </summary>
        public override void ClearPdaTempInfo(string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                // Runs the procedure with SqlTimeOut and no parameters.
                io.ExecuteSqlStore(SqlStore.ss_pr_delete_saless, SqlTimeOut);
            }
        }

        #endregion

        #region 分库

        /// <summary>
        /// Each partition method builds a new DataPartImp and forwards its arguments unchanged.
        /// </summary>
        public override List<DataPartModel> GetDataPartList() { return new DataPartImp().GetDataPartList(); }
        public override void SetDataPartRecord(int flowId, string custId) { new DataPartImp().SetDataPartRecord(flowId, custId); }
        public override void InsertPartDbName(string dbConfig, int flowId, string custName) { new DataPartImp().InsertPartDbName(dbConfig, flowId, custName); }
        public override string QueryPartDbName(string dbConfig) { return new DataPartImp().QueryPartDbName(dbConfig); }
        public override string InsertUpdateCustNoPart(int CustId, string ProductCode, string dbConfig = null) { return new DataPartImp().InsertUpdateCustNoPart(CustId, ProductCode, dbConfig); }

        #endregion
    }
}
