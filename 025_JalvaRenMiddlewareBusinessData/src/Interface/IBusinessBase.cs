/*
 * These are the local business-database operations. Most are keyed by a product code and an
 * optional database configuration string. They cover serial and dealer lookups, database discovery
 * and connection tests, branch queries, row-version time stamps, account lookups, and write-back
 * of cloud command status. Several members come as overload pairs: one with and one without login
 * credentials, or with and without a branch number.
 */
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 本地业务库基础操作(按产品代码取对应脚本)
    /// </summary>
    public interface IBusinessBase
    {
        /// <summary>
        /// 写入(或取回)业务库中的门店序列号
        /// </summary>
        string InsertUpdateSeriaNo(string productCode, string dbConfig = null, string serialNo = null);

        /// <summary>
        /// 获取经销商编码
        /// </summary>
        string GetOrganInfoByProductCode(string productCode, string dbConfig);

        /// <summary>
        /// 获取经销商编码及产品序列号；取到经销商编码时返回true
        /// </summary>
        bool GetOrganInfoByProductCode(string productCode, string dbConfig, ref string productSerialNo, ref string organNo);

        /// <summary>
        /// 获取业务库登记的客户名称
        /// </summary>
        string GetCustNameByProductCode(string productCode, string dbConfig);

        /// <summary>
        /// Lists the databases for a server name. The overload below adds an explicit login name
        /// and password.
        /// </summary>
        List<DataBaseNameModel> GetDataBaseNameList(string serviceName);

        List<DataBaseNameModel> GetDataBaseNameList(string serviceName, string loginName, string loginPass);

        /// <summary>
        /// Checks one named database on the server. The next overload takes explicit credentials.
        /// </summary>
        bool TestDataBaseName(string serviceName, string databaseName);

        bool TestDataBaseName(string serviceName, string databaseName, string loginName, string loginPass);

        IEnumerable<BranchInfoModel> SelectAllBranchsFromHQ(string productCode, string dbConfig = null);

        BranchInfoV1Model QueryOfflineBranchInfo(string productCode, string dbConfig = null);

        string SelectBranchNo(string productCode, string dbConfig = null);

        string SelectBranchType(string productCode, string dbConfig = null);

        /// <summary>
        /// Records a row-version time stamp for a product and branch. The count and max queries
        /// below read row versions with or without a branch number.
        /// </summary>
        void InsertUpdateRowVersionTimestamp(string productCode, string branchNo, string timestamp);

        int QueryCountRowVersion(string productCode, string branchNo, string timestamp);

        int QueryCountRowVersion(string productCode, string timestamp);

        string QueryMaxRowVersion(string productCode, string branchNo);

        string QueryMaxRowVersion(string productCode);

        /// <summary>
        /// 业务库是否与所选产品(代码及扩展码)一致
        /// </summary>
        bool CheckConfigVersion(string productCode, string productCodeExt);

        /// <summary>
        /// Pairs with InsertUpdateSeriaNo above and takes the same product code and configuration.
        /// </summary>
        void DeleteSerialNo(string productCode, string dbConfig);

        List<BindingAccountSyncData> SelectCloudOrderAccountId(string productCode, string dbConfig);

        string GetDogNoByPB(string dbConfig);

        List<VipGetUiModel> GetVipGetList(string dbConfig = null);

        void ClearPdaTempInfo(string dbConfig);

        /// <summary>
        /// 回写云端TCP指令的处理状态
        /// </summary>
        KmmResultBase UpdateTcpStatus(int cmdId, int status);
    }
}
