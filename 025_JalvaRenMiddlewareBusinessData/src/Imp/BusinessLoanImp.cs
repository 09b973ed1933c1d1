/*
 * Pulls and uploads receipt and payment data. The TcpCmommandEnum given at construction fixes
 * which cloud API template and which product script every later call uses. PullLoanData fetches
 * one announced data set from the cloud and passes it to a stored procedure chosen by its data
 * type. UploadLoanData and FinanceUploadLoanData both run RunScript, which finds the config item
 * for the current product, loads the SQL behind its script URL and executes it, so the two differ
 * only through the command.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.Loan;
using JalvaRen.Middleware.Model.Data.UI;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 收付款与财务凭证。创建时的指令决定所用的脚本与云端接口：
    /// 财务凭证(FinanceDataTask)用 FinanceLoanDataScript 与 FinancePlusLoanDataApi，
    /// 门店收付款(IncomeAndPayMoneyStoreUpload)用 XdlLoanDataScript，其余用 LoanDataScript 与 LoanDataApi。
    /// </summary>
    public class BusinessLoanImp : IBusinessLoan
    {
        /// <summary>
        /// Set once in the constructor and read by ApiUrl and GetScriptUrl.
        /// </summary>
        private TcpCmommandEnum _command;

        public BusinessLoanImp(TcpCmommandEnum command)
        {
            this._command = command;
        }

        /// <summary>
        /// The cloud API template for this command.
        /// </summary>
        public string ApiUrl
        {
            // Only FinanceDataTask uses the finance API. IncomeAndPayMoneyStoreUpload shares
            // LoanDataApi with the other commands even though its script differs.
            get { return _command == TcpCmommandEnum.FinanceDataTask ? RequestUrl.FinancePlusLoanDataApi : RequestUrl.LoanDataApi; }
        }

        /// <summary>
        /// The script file of the product config item that this command installs.
        /// </summary>
        public string GetScriptUrl(BaseAppConfigItem item)
        {
            if (item == null)
            {
                return null;
            }
            switch (_command)
            {
                case TcpCmommandEnum.FinanceDataTask:
                    return item.FinanceLoanDataScript;
                case TcpCmommandEnum.IncomeAndPayMoneyStoreUpload:
                    return item.XdlLoanDataScript;
                default:
                    return item.LoanDataScript;
            }
        }

        /// <summary>
        /// Fetches the data the cloud announced (parameter is the announced id) and hands it to the
        /// procedure mapped to the data type in Xml\ProcedureMap.xml.
        /// </summary>
        public bool PullLoanData(string parameter, string dataType, int custId)
        {
            KmmResult<string> result = CloudApiHelper.Post<string>(ApiUrl, "PullLoanData", new { CustId = custId, Id = parameter, DataType = dataType });
            // A cloud code other than "0000" returns false with nothing logged and no procedure
            // run.
            if (result.code != "0000")
            {
                return false;
            }
            ProcedureMap map;
            // The lookup key is the upper-cased type, so "sale" finds a map stored under SALE; a
            // null or empty type fails before the lookup.
            if (string.IsNullOrEmpty(dataType) || !ProcedureMapCollection.ProcedureMaps.TryGetValue(dataType.ToUpper(), out map))
            {
                LogWriter.Current.WriteText(AllowLogType.Error, "收付款数据拉取", "没有数据类型的存储过程映射:" + dataType);
                return false;
            }
            // The whole cloud payload goes into one NVarChar parameter, @Data, as an empty string
            // when data is null. The call's result is not checked, so true means only that it
            // returned without throwing.
            DataFactory.CreateDataTransport().NewDataCall16(map.ProcedureName, new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.NVarChar, Size = -1, ParameterName = "@Data", Value = result.data ?? string.Empty }
            }, null);
            return true;
        }

        public void UploadLoanData()
        {
            RunScript();
        }

        public void FinanceUploadLoanData()
        {
            RunScript();
        }

        private void RunScript()
        {
            // If no config item matches the product, GetScriptUrl gets null and the method returns
            // without running anything.
            BaseAppConfigItem item = BaseAppConfigHelper.Current.ConfigItems.FirstOrDefault(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
            string url = GetScriptUrl(item);
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            string sql = BaseAppConfigHelper.Current.GetSqlByUrl(url);
            // An empty script body is skipped rather than executed.
            if (!string.IsNullOrWhiteSpace(sql))
            {
                DataFactory.CreateDataScript().ScriptCmd(sql, null);
            }
        }
    }
}
