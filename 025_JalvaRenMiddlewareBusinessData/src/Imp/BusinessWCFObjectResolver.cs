/*
 * Each command deserializes its request model from the JSON parameter, calls one data-layer query
 * and returns the result as WCFResult JSON. Most commands go through Run, which wraps a DataSet in
 * a success result and hands any exception to Fail for logging and an error result.
 * Wcf_QueryShopGrantInfo and Wcf_QueryMPCloudOrder use their own try and Fail because their
 * results are not a DataSet. Commands that take a custid resolve their connection through
 * GetDbConfig, and the others pass null.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.CloudSupply;
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using JalvaRen.Middleware.Model.Data.Erp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云端双工转发的通用查询指令：参数为请求模型的JSON，结果为 WCFResult 的JSON(data 多为 DataSet)。
    /// 带客户号的指令在分库模式下落到该客户的分库，否则用当前业务库。
    /// </summary>
    public class BusinessWCFObjectResolver
    {
        /// <summary>
        /// 门店分析报表(分页参数 PageIndex 有值时走分页过程)
        /// </summary>
        public string YuShang_DataCall(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () =>
            {
                YsProduceParamModel model = parameter.JsonConvertDeserialize<YsProduceParamModel>();
                IDataTransport transport = DataFactory.CreateDataTransport();
                string dbConfig = GetDbConfig(custid);
                // A null or empty PageIndex selects the unpaged DataCall, and any other value,
                // even "0", selects DataCallPage.
                return string.IsNullOrEmpty(model.PageIndex) ? transport.DataCall(model, dbConfig) : transport.DataCallPage(model, dbConfig);
            });
        }

        public string YuShang_NewDataCall(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            // Uses the same request model as YuShang_DataCall but always takes the NewDataCall
            // path, with no paging choice made here.
            return Run(commandName, () => DataFactory.CreateDataTransport().NewDataCall(parameter.JsonConvertDeserialize<YsProduceParamModel>(), GetDbConfig(custid)));
        }

        /// <summary>
        /// 按名称执行平台存储过程；Parms 为 参数名→值 的JSON对象
        /// </summary>
        public string YuShang_NewDataCall16(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () =>
            {
                YsProduceParamModel16 model = parameter.JsonConvertDeserialize<YsProduceParamModel16>();
                // Parms is a JSON string nested inside the request, for example
                // {"BranchNo":"001"}; a blank Parms calls the procedure with no parameters.
                Dictionary<string, string> parms = string.IsNullOrWhiteSpace(model.Parms) ? new Dictionary<string, string>() : model.Parms.JsonConvertDeserialize<Dictionary<string, string>>();
                DbPars[] dbPars = parms.Select(n => new DbPars()
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 8000,
                    ParameterName = n.Key.StartsWith("@") ? n.Key : "@" + n.Key,
                    Value = n.Value
                }).ToArray();
                return DataFactory.CreateDataTransport().NewDataCall16(model.ProName, dbPars, GetDbConfig(custid));
            });
        }

        /// <summary>
        /// 门店授权信息：业务库中的门店列表
        /// </summary>
        public string Wcf_QueryShopGrantInfo(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            try
            {
                // Handled outside Run because the result is a branch list rather than a DataSet;
                // the product code comes from the local system settings.
                var branches = DataFactory.CreateDataBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, GetDbConfig(custid));
                // A null branch list is returned as an empty list.
                return new WCFResult<List<BranchInfoModel>>().Success(branches == null ? new List<BranchInfoModel>() : branches.ToList()).ToJson();
            }
            catch (Exception ex)
            {
                return Fail(commandName, ex);
            }
        }

        public string Wcf_QueryCloudOrder(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () => DataFactory.CreateDataCloudOrder().DataCall(parameter.JsonConvertDeserialize<CloudOrderModel>(), GetDbConfig(custid)));
        }

        public string Wcf_QueryCYCloudOrder(string commandName, string parameter)
        {
            // This command has no custid, so it always queries with a null dbConfig.
            return Run(commandName, () => DataFactory.CreateDataCYCloudOrder().DataCall(parameter.JsonConvertDeserialize<CYCloudOrderModel>(), null));
        }

        /// <summary>
        /// 云管理查询：参数原样交给数据层
        /// </summary>
        public string Wcf_QueryYSManage(string commandName, string parameter)
        {
            return Run(commandName, () => DataFactory.CreateDataManage().DataCall(parameter, null));
        }

        public string Wcf_Erp_Duplex(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () => DataFactory.CreateDataErp().DataCall(parameter.JsonConvertDeserialize<ScanEntryModel>(), GetDbConfig(custid)));
        }

        /// <summary>
        /// 通用报表：DataType 为报表名(与数据层方法同名)
        /// </summary>
        public string Wcf_CurrencyReport_Duplex(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () =>
            {
                CallOfflineDTO req = parameter.JsonConvertDeserialize<CallOfflineDTO>();
                return CurrencyReport(req, GetDbConfig(custid));
            });
        }

        public string Wcf_QueryMPCloudOrder(string commandName, string parameter)
        {
            try
            {
                // The wrapped call already returns WCFResult JSON, so Run is not used; its
                // exceptions are still caught here and reported through Fail.
                return new BusinessMPCloudOrderImp().DataCall(parameter.JsonConvertDeserialize<MPCloudOrderModel>(), null);
            }
            catch (Exception ex)
            {
                return Fail(commandName, ex);
            }
        }

        /// <summary>
        /// 大屏数据：餐饮产品(ProductItem.CY)取餐饮数据，其余取零售数据
        /// </summary>
        public string Wcf_Visualization_Duplex(string commandName, string parameter)
        {
            return Run(commandName, () =>
            {
                CallOfflineScreenDTO req = parameter.JsonConvertDeserialize<CallOfflineScreenDTO>();
                IDataVisualization visualization = DataFactory.CreateDataVisualization();
                // Any product type other than CY takes the retail path, and both paths use a null
                // dbConfig.
                return req.ProductType == ProductItem.CY ? visualization.FoodDataCall(req, null) : visualization.RetailDataCall(req, null);
            });
        }

        /// <summary>
        /// 供应单据报表(kmmicro_pr_get_supplyorder)
        /// </summary>
        public string Wcf_SupplyOrderRepot_Duplex(string commandName, string parameter, int custid = 0, string branchNo = "")
        {
            return Run(commandName, () =>
            {
                SupplyRepotModel req = parameter.JsonConvertDeserialize<SupplyRepotModel>();
                // The parameter names must match those of kmmicro_pr_get_supplyorder. BranchId is
                // sized 8000, the other text values 50 or 20, and the paging values go as Int.
                return DataFactory.CreateDataTransport().NewDataCall16("kmmicro_pr_get_supplyorder", new DbPars[]
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@DataType", Value = req.DataType },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@SupplierId", Value = req.SupplierId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 8000, ParameterName = "@BranchId", Value = req.BranchId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 20, ParameterName = "@StartDate", Value = req.StartDate },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 20, ParameterName = "@EndDate", Value = req.EndDate },
                    new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@PageSize", Value = req.PageSize },
                    new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@CurrentPage", Value = req.CurrentPage }
                }, GetDbConfig(custid));
            });
        }

        private static DataSet CurrencyReport(CallOfflineDTO req, string dbConfig)
        {
            IDataCurrencyReport report = DataFactory.CreateDataCurrencyReport();
            // DataType must equal one of these names exactly, case included, and each maps to the
            // data-layer method of the same name; only the two list queries ignore the request.
            switch (req.DataType)
            {
                case "GetBranchList": return report.GetBranchList(dbConfig);
                case "GetGoodsClsList": return report.GetGoodsClsList(dbConfig);
                case "GetSaleManagement": return report.GetSaleManagement(req, dbConfig);
                case "GetSaleManagementZST": return report.GetSaleManagementZST(req, dbConfig);
                case "GetSaleReach": return report.GetSaleReach(req, dbConfig);
                case "GetFreightYard": return report.GetFreightYard(req, dbConfig);
                case "GetPriceBelt": return report.GetPriceBelt(req, dbConfig);
                case "GuestsAnalysis": return report.GuestsAnalysis(req, dbConfig);
                case "StockAnalysis": return report.StockAnalysis(req, dbConfig);
                case "FreightYardAnalysis": return report.FreightYardAnalysis(req, dbConfig);
                case "PriceZoneAnalysis": return report.PriceZoneAnalysis(req, dbConfig);
                case "PriceZoneAnalysisDetail": return report.PriceZoneAnalysisDetail(req, dbConfig);
                case "GetSaleWellItem": return report.GetSaleWellItem(req, dbConfig);
                case "GetSaleUnItem": return report.GetSaleUnItem(req, dbConfig);
                case "GetFilterItem": return report.GetFilterItem(req, dbConfig);
                case "GetNewItem": return report.GetNewItem(req, dbConfig);
                case "SetFilterItem": return report.SetFilterItem(req, dbConfig);
                // An unknown DataType throws here, and Run reports it as an error result whose
                // message names the type.
                default: throw new NotSupportedException("未知的报表类型:" + req.DataType);
            }
        }

        /// <summary>
        /// The customer's own database when the middleware serves several customers (parts),
        /// otherwise null (the current business database).
        /// </summary>
        private static string GetDbConfig(int custid)
        {
            // A custid counts only when it is positive and its string form is a key of
            // SystemSetPartModel; for example, 0, or 15 when there is no "15" key, yields null.
            if (custid <= 0 || SystemSetConfigHelper.Current.SystemSetPartModel == null || !SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(custid.ToString()))
            {
                return null;
            }
            // The part list is read from the data layer on every call and matched by BOSSCustId; a
            // null list or a configured customer with no registered part also yields null.
            var part = DataFactory.CreateDataPart().GetDataPartList()?.FirstOrDefault(n => n.BOSSCustId == custid.ToString());
            return part == null ? null : part.ServerLinkStr;
        }

        private static string Run(string commandName, Func<DataSet> query)
        {
            try
            {
                // query() runs inside the try, so deserialization errors and data-layer failures
                // both end in Fail.
                return new WCFResult<DataSet>().Success(query()).ToJson();
            }
            catch (Exception ex)
            {
                return Fail(commandName, ex);
            }
        }

        private static string Fail(string commandName, Exception ex)
        {
            // The log entry carries the command name, while the caller gets only the exception
            // message under DataExceptionGranted.
            LogWriter.Current.WriteEx(AllowLogType.Error, "双工指令执行异常:" + commandName, ex);
            return new WCFResult<string>().Error(KmWCFError.DataExceptionGranted, ex.Message).ToJson();
        }
    }
}
