/*
 * Service methods for fresh-produce purchase bills, distribution orders and stocktaking reports.
 * Each one passes the request to a data access object created for the customer ID, then unpacks
 * the returned tables by their position into the reply. Only UpdateFreashPrBillBranchDetail writes
 * several rows. It first builds one TransResp per detail row and then hands the whole list to
 * ExecuteSqlStoreTrans in a single call. GetFreashPrBillPurchaseBill merges two result tables into
 * item objects. GetOrderStateResult instead forwards to the upflag data layer and returns its
 * ReturnModel unchanged. No state is shared between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Extend;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// Service entry points for fresh-produce purchase bills. Each method resolves the data access
    /// object for req.MELROVANCustId and maps the returned DataSet into a ReturnModel. Any exception is
    /// logged under the method name and returned as SysErrorCode.SystemErr carrying the exception
    /// message, so callers get a result object and not an exception.
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// 保存店牌信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req)
        {
            // rm is created before the try block so the catch block can fill the same object with
            // the failure code.
            var rm = new ReturnModel<object>();
            try
            {
                // A null request, a null list or an empty list all fail here, before any data
                // access object is created, so no SQL is ever prepared for an empty save.
                if (req == null || req.DetailList == null || req.DetailList.Count == 0)
                {
                    return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), "记录不能为空");
                }

                // Parameter sets are collected first and executed only after the loop, so nothing
                // reaches the database until every row has been converted.
                List<TransResp> transRespList = new List<TransResp>(); //接收执行数据
                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    // Each row is stamped with the batch size and its 1-based position before its
                    // parameters are built. For three details, every row gets Count = 3 and FlowId
                    // takes 1, 2 and 3. These values change the caller's own request objects.
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;
                    // AbsFreashDI.Create is called again on each pass. Only the returned TransResp
                    // is kept, not the data access object.
                    transRespList.Add(AbsFreashDI.Create(req.MELROVANCustId).GetUpdateFreashPrBillBranchDetailParmList(req.DetailList[i])); 
                }
                // The whole list goes to ExecuteSqlStoreTrans in one call. An exception from it or
                // from any earlier step falls through to the catch block below.
                AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(transRespList);
                // Success carries no data, so the caller learns only the status.
                return CommonDealReturnModel.Success<object>(rm, null);
            }
            catch (Exception ex)
            {
                // The log tag joins "DWT:" with the name of the running method found by
                // reflection, here UpdateFreashPrBillBranchDetail, so log entries can be traced to
                // their entry point.
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取生鲜采购单店牌明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            var rm = new ReturnModel<DataTable>();
            try
            {
                // If the DataSet holds no tables, the indexer below throws and the caller gets
                // SystemErr instead of an empty table.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPsDetail(req);
                return CommonDealReturnModel.Success(rm, dataSet.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取生鲜采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            var rm = new ReturnModel<object>();
            try 
            {
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseBill(req);
                // When table 0 is missing or has no rows, the call succeeds with null data. Tables
                // 1 and 2 are read only after this check passes.
                if(dataSet?.Data?.Tables[0]==null || dataSet?.Data?.Tables[0]?.Rows == null || dataSet?.Data?.Tables[0]?.Rows?.Count == 0)
                {
                    return CommonDealReturnModel.Success<object>(rm,null);
                }
                // Table 1 holds the per-item extension rows and table 0 holds the item rows. Both
                // are mapped to typed lists before they are joined.
                var itemExt = EList.DataTableToList<GetFreashPrBillPurchaseBillResp2>(dataSet.Data.Tables[1]);
                var itemList = EList.DataTableToList<GetFreashPrBillPurchaseBillResp3>(dataSet.Data.Tables[0]);
                // Each item's ItemId is trimmed in place, and the item gets every extension row
                // whose trimmed ItemId matches. For example, item "A01 " picks up the ext rows
                // with "A01". An item with no match gets an empty list, not null. Each item scans
                // the whole ext list.
                itemList.ForEach(x =>
                {
                    x.ItemId = x.ItemId?.Trim();
                    x.ItemExtInfo = itemExt?.Where(r => r.ItemId?.Trim() == x.ItemId?.Trim())?.ToList();
                });
                // BranchList is table 2 passed through as a raw DataTable, next to the typed
                // ItemList.
                return CommonDealReturnModel.Success<object>(rm, new GetFreashPrBillPurchaseBillResp() 
                {
                    BranchList = dataSet.Data.Tables[2],
                    ItemList = itemList
                });
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取生鲜采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            var rm = new ReturnModel<object>();
            try 
            {
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseOrder(req);
                // The anonymous object fixes the reply field names. OrderList comes from table 0
                // and PipsList from table 1, so changing the query's result order would swap them.
                return CommonDealReturnModel.Success<object>(rm, new 
                {
                     OrderList = dataSet.Data.Tables[0],
                     PipsList = dataSet.Data.Tables[1]
                });
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取生鲜采购单分货单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            var rm = new ReturnModel<object>();
            try 
            {
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPipsOrder(req);
                // Here table 0 becomes SkuList and table 1 becomes OrderList, a different mapping
                // from GetFreashPrBillPurchaseOrder even though OrderList appears in both.
                return CommonDealReturnModel.Success<object>(rm, new 
                {
                     SkuList = dataSet.Data.Tables[0],
                     OrderList = dataSet.Data.Tables[1]
                });
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 保存生鲜采购单主信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            ReturnModel<DataTable> rm = new ReturnModel<DataTable>();
            try {
                // Table 0 of the insert result goes back to the caller as it is.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).InsertFreashPrBillPr(req);
                return CommonDealReturnModel.Success(rm, dataSet.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 保存生鲜分货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            var rm = new ReturnModel<JObject>();
            try
            {
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).InsertFreashPrBillPips(req);
                // The reply is the single JObject that FirstOrDefaultToJObject builds from table
                // 0, not the table itself.
                return CommonDealReturnModel.Success<JObject>(rm, dataSet.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<JObject>(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }

        /// <summary>
        /// 盘点单统计
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            var rm = new ReturnModel<object>();
            try
            {
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReport(req);
                // The report needs at least five result tables in this exact order. BillInfo is
                // turned into a JObject, and the other four tables are returned as raw DataTables.
                return CommonDealReturnModel.Success<object>(rm, new 
                {
                     BillInfo = dataSet.Data.Tables[0].FirstOrDefaultToJObject(),
                     SkuList = dataSet.Data.Tables[1],
                     ItemList = dataSet.Data.Tables[2],
                     UnitList = dataSet.Data.Tables[3],
                     DiffList = dataSet.Data.Tables[4]
                });
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 更新生鲜采购单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            var rm = new ReturnModel<JObject>();
            try
            {
                // The status update returns whatever FirstOrDefaultToJObject makes of table 0 of
                // its result.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).UpdateFreashPrBillStatus(req);
                return CommonDealReturnModel.Success<JObject>(rm, dataSet.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<JObject>(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 盘点单统计明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            var rm = new ReturnModel<DataTable>();
            try
            {
                // Only table 0 is returned. Any further tables in the DataSet are ignored.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReportList(req);
                return CommonDealReturnModel.Success(rm, dataSet.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取盘点差异订单主信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            var rm = new ReturnModel<JObject>();
            try
            {
                // The reply is built from table 0 only, turned into a JObject.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReportBill(req);
                return CommonDealReturnModel.Success<JObject>(rm, dataSet.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<JObject>(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 获取生鲜采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req)
        {
            var rm = new ReturnModel<DataTable>();
            try 
            {
                // This takes the same request type as GetFreashPrBillPurchaseBill but calls a
                // different data method. Table 0 is returned raw, with no empty-table check and no
                // item merge.
                var dataSet = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseBillCls(req);
                return CommonDealReturnModel.Success<DataTable>(rm, dataSet.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }

        /// <summary>
        /// The upflag data layer already builds the ReturnModel, so its success or business failure
        /// is passed through untouched. Only an exception is turned into SystemErr here.
        /// </summary>
        public ReturnModel<MaPrInsertStocktakingResp> GetOrderStateResult(OrderStateReq req)
        {
            try
            {
                return AbsUpFlagStatusDI.Create(req.MELROVANCustId).GetOrderStateResult(req);
            }
            catch (Exception ex)
            {
                // rm exists only on this failure path, because the successful path returns the
                // data layer's own ReturnModel.
                var rm = new ReturnModel<MaPrInsertStocktakingResp>();
                LogWriter.Current.WriteEx(AllowLogType.Error,"DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<MaPrInsertStocktakingResp>(rm, ((int)SysErrorCode.SystemErr).ToString(), ex.Message);
            }
        }
    }
}
