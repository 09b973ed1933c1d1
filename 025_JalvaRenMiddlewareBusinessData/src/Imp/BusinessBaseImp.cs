/*
 * Local business-database operations. Nearly every method gets the data layer from
 * DataFactory.CreateDataBase and forwards its arguments, returning the data layer's result
 * unchanged. A few differ: the ref overload of GetOrganInfoByProductCode reads two values and
 * judges success by the organ number, CheckConfigVersion chooses between two checks,
 * GetCustNameByProductCode uses the part data layer, and UpdateTcpStatus posts to the cloud TCP
 * command endpoint instead of the database. Nothing is cached here; each call asks the factory
 * again.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 本地业务库基础操作，按产品代码交给数据层(DataFactory.CreateDataBase)；dbConfig 为 null 时用当前业务库
    /// </summary>
    public class BusinessBaseImp : IBusinessBase
    {
        /// <summary>
        /// serialNo is accepted for the callers' three-argument form; the data layer keeps or creates
        /// the serial number itself.
        /// </summary>
        public string InsertUpdateSeriaNo(string productCode, string dbConfig = null, string serialNo = null)
        {
            return DataFactory.CreateDataBase().InsertUpdateSerialByConfig(productCode, dbConfig);
        }

        public string GetOrganInfoByProductCode(string productCode, string dbConfig)
        {
            // Single-value form: it returns only the organ number and does not read the serial.
            return DataFactory.CreateDataBase().SelectOrganNo(productCode, dbConfig);
        }

        public bool GetOrganInfoByProductCode(string productCode, string dbConfig, ref string productSerialNo, ref string organNo)
        {
            // Both ref values are assigned before the check, so the caller gets the serial number
            // even when the method returns false.
            var dataBase = DataFactory.CreateDataBase();
            productSerialNo = dataBase.SelectOrganNoSerial(productCode, dbConfig);
            organNo = dataBase.SelectOrganNo(productCode, dbConfig);
            // Success depends only on the organ number. For example, serial "S1" with organ ""
            // returns false, while organ "A01" returns true whatever the serial is.
            return !string.IsNullOrWhiteSpace(organNo);
        }

        public string GetCustNameByProductCode(string productCode, string dbConfig)
        {
            // Reads the name through CreateDataPart rather than the base data layer, keyed on
            // dbConfig.
            return DataFactory.CreateDataPart().QueryPartDbName(dbConfig);
        }

        public List<DataBaseNameModel> GetDataBaseNameList(string serviceName)
        {
            // The overloads without loginName and loginPass pass no credentials; the other forms
            // forward them unchanged to the data layer.
            return DataFactory.CreateDataBase().GetDataBaseNameList(serviceName);
        }

        public List<DataBaseNameModel> GetDataBaseNameList(string serviceName, string loginName, string loginPass)
        {
            return DataFactory.CreateDataBase().GetDataBaseNameList(serviceName, loginName, loginPass);
        }

        public bool TestDataBaseName(string serviceName, string databaseName)
        {
            // Returns the data layer's verdict on whether the named database can be used on that
            // server; the four-argument form adds the login.
            return DataFactory.CreateDataBase().TestDataBaseName(serviceName, databaseName);
        }

        public bool TestDataBaseName(string serviceName, string databaseName, string loginName, string loginPass)
        {
            return DataFactory.CreateDataBase().TestDataBaseName(serviceName, databaseName, loginName, loginPass);
        }

        public IEnumerable<BranchInfoModel> SelectAllBranchsFromHQ(string productCode, string dbConfig = null)
        {
            return DataFactory.CreateDataBase().SelectAllBranchsFromHQ(productCode, dbConfig);
        }

        public BranchInfoV1Model QueryOfflineBranchInfo(string productCode, string dbConfig = null)
        {
            return DataFactory.CreateDataBase().QueryOfflineBranchInfoByConfig(productCode, dbConfig);
        }

        public string SelectBranchNo(string productCode, string dbConfig = null)
        {
            return DataFactory.CreateDataBase().SelectBranchNoByConfig(productCode, dbConfig);
        }

        public string SelectBranchType(string productCode, string dbConfig = null)
        {
            return DataFactory.CreateDataBase().SelectBranchTypeByConfig(productCode, dbConfig);
        }

        public void InsertUpdateRowVersionTimestamp(string productCode, string branchNo, string timestamp)
        {
            // The row-version methods forward the product, branch and timestamp as given. The
            // overloads without branchNo leave the branch out of the call.
            DataFactory.CreateDataBase().InsertUpdateRowVersionTimestamp(productCode, branchNo, timestamp);
        }

        public int QueryCountRowVersion(string productCode, string branchNo, string timestamp)
        {
            return DataFactory.CreateDataBase().QueryCountRowVersion(productCode, branchNo, timestamp);
        }

        public int QueryCountRowVersion(string productCode, string timestamp)
        {
            return DataFactory.CreateDataBase().QueryCountRowVersion(productCode, timestamp);
        }

        public string QueryMaxRowVersion(string productCode, string branchNo)
        {
            return DataFactory.CreateDataBase().QueryMaxRowVersion(productCode, branchNo);
        }

        public string QueryMaxRowVersion(string productCode)
        {
            return DataFactory.CreateDataBase().QueryMaxRowVersion(productCode);
        }

        /// <summary>
        /// A product with an extension code is a WeChat-bound variant and is checked with the WeChat
        /// configuration script; a plain product code uses the normal version check.
        /// </summary>
        public bool CheckConfigVersion(string productCode, string productCodeExt)
        {
            // An extension code that is only whitespace counts as none, so " " takes the plain
            // CheckConfigVersion path.
            if (string.IsNullOrWhiteSpace(productCodeExt))
            {
                return DataFactory.CreateDataBase().CheckConfigVersion(productCode);
            }
            return DataFactory.CreateDataBase().CheckConfigVersionByWx(productCode);
        }

        public void DeleteSerialNo(string productCode, string dbConfig)
        {
            DataFactory.CreateDataBase().DeleteSerialNo(productCode, dbConfig);
        }

        public List<BindingAccountSyncData> SelectCloudOrderAccountId(string productCode, string dbConfig)
        {
            return DataFactory.CreateDataBase().SelectCloudOrderAccountId(productCode, dbConfig);
        }

        public string GetDogNoByPB(string dbConfig)
        {
            return DataFactory.CreateDataBase().GetDogNoByPB(dbConfig);
        }

        public List<VipGetUiModel> GetVipGetList(string dbConfig = null)
        {
            return DataFactory.CreateDataBase().GetVipGetList(dbConfig);
        }

        public void ClearPdaTempInfo(string dbConfig)
        {
            // Clears the PDA temp data in the database that dbConfig selects.
            DataFactory.CreateDataBase().ClearPdaTempInfo(dbConfig);
        }

        /// <summary>
        /// Status 2 marks the command as handled.
        /// </summary>
        public KmmResultBase UpdateTcpStatus(int cmdId, int status)
        {
            // Goes to the cloud rather than the local database; the command id and status are
            // posted as Id and Status.
            return CloudApiHelper.Post(RequestUrl.TcpCommandBase, "UpdateTcpStatus", new { Id = cmdId, Status = status });
        }
    }
}
