/*
 * Implements server-side operations for stock documents: uploading stocktaking sheets; creating
 * use/loss, overflow and other in/out bills; listing and reading those bills; approving or voiding
 * them; and listing store transfer briefs. Each write follows the same path under a lock for its
 * sheet number. It asks AbsUpFlagStatusDI whether the sheet may still be recalled, deletes any
 * stored rows for that sheet, and inserts the master and detail rows. It then calls an AbsStockDI
 * posting method and returns that method's outcome. Reads call an AbsStockDI query and turn the
 * first table of its DataSet into an untyped JSON value. Exceptions are caught and written into
 * the returned ReturnModel instead of being rethrown.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    public class MaPrInsertStocktakingCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the shared instance handed out by Instance; it stays null until the first read of
        /// that property.
        /// </summary>
        private static MaPrInsertStocktakingCore instanse;
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later access,
        /// so all callers share one MaPrInsertStocktakingCore.
        /// </summary>
        public static MaPrInsertStocktakingCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertStocktakingCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 上传盘点单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> Upload(MaPrInsertStocktakingReq req)
        {
            // The preset empty response is returned only from the catch block, because every other
            // path returns a separately built model.
            ReturnModel<MaPrInsertStocktakingResp> result = new ReturnModel<MaPrInsertStocktakingResp>() { Data = new MaPrInsertStocktakingResp() };
            // Calls that get the same lock object from LockHelper.GetLock for this SheetNo run one
            // at a time, so two uploads of one sheet cannot interleave their delete and insert
            // steps.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    #region 校检是否可以撤回
                    // A non-null result means the sheet cannot be overwritten now, and the call
                    // stops here without touching stored rows; null means the upload continues.
                    ReturnModel<string> loReturn = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_stocktaking_master");
                    if (loReturn != null)
                    {
                        // StatusNo must be the name or numeric text of a ReturnEnum member.
                        // Otherwise Enum.Parse throws, and the catch below turns that into the
                        // error response. The sheet number from loReturn.Data is echoed back in
                        // the response.
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), loReturn.StatusNo))
                                     .CommonResult2(new MaPrInsertStocktakingResp() { SheetNo = loReturn.Data })
                                     .CommonResult3(loReturn.Message)
                                     .CommonResult4("MaPrInsertStocktakingCore", "Upload")
                                     .CommonResult5(loReturn.Message)
                                     .CommonResult6(0);
                    }
                    #endregion

                    #region 入库过账单
                    // The two deletes run before the inserts so that uploading an existing sheet
                    // number again replaces its master and detail rows instead of adding
                    // duplicates.
                    AbsStockDI stockDI = AbsStockDI.Create(req.MELROVANCustId);
                    stockDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_master");
                    stockDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_detail");
                    stockDI.InsertStocktakingMaster(req.Master);
                    // A master with a null or empty detail list is still stored; only the detail
                    // insert is skipped.
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        stockDI.InsertStocktakingDetail(req.Detail);
                    }
                    #endregion
                    // The posting call's ReturnModel goes straight to the caller, so its status
                    // and data define the success response of this method.
                    return stockDI.InsertStocktaking(req.Master.SheetNo);
                }
                catch (Exception ex)
                {
                    // Uses the base class's ResultException, not DBHelper's as the other methods
                    // do, to fill the result from the exception before returning it.
                    ResultException(ref result, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
        }
        /// <summary>
        /// 获取使用报损单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetUseBillList(StockGetUseBillListReq req)
        {
            // Data starts as an empty list, so an error response carries an empty collection
            // unless ResultException replaces it.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Newtonsoft writes a DataTable as an array of row objects keyed by column name,
                // and parsing that text back gives a JSON array. For example, two rows with
                // columns SheetNo and Amount become [{"SheetNo":…,"Amount":…},{…}]. If the DataSet
                // has no tables, Tables[0] throws and the catch handles it.
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetUseBillList(req).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // Records the exception in result through the shared DBHelper instance; the same
                // call closes every DataSet-based method below.
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 获取使用报损单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetUseBillInfo(StockGetUseBillInfoReq req)
        {
            // Same DataTable-to-JSON conversion as StockGetUseBillList, but the query is keyed
            // only by the sheet number from the request.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetUseBillInfo(req.SheetNo).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 开使用报损单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockInsertUseBill(StockInsertUseBillReq req)
        {
            // Data starts as an empty object, not a list, because success returns a single row and
            // not a collection.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    #region 校检是否可以撤回
                    // The recall check and all stored rows use the sales ticket tables, because
                    // the use/loss bill is kept as a sales ticket master with details.
                    ReturnModel<string> loReturn = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (loReturn != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), loReturn.StatusNo))
                                     .CommonResult2(new MaPrInsertTicketResp() { SheetNo = loReturn.Data })
                                     .CommonResult3(loReturn.Message)
                                     .CommonResult4("StockInsertUseBill", "StockInsertUseBill")
                                     .CommonResult5(loReturn.Message)
                                     .CommonResult6(0);
                    }
                    #endregion

                    #region 入库过账单
                    // Every data call goes through AbsTicketDI.Create with the request's
                    // MELROVANCustId, so each step targets the store chosen for that customer id.
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");
                    AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketMaster(req.Master);
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        // Detail rows are also deleted by each detail's own SheetNo, and all
                        // deletes finish before any insert. If a delete ran between inserts, a
                        // later item sharing a sheet number with an earlier one would remove the
                        // row just inserted.
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_ticket_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            // Details are inserted one per call, unlike the stocktaking upload,
                            // which passes the whole list to a single insert.
                            AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketDetail(item);
                        }
                    }
                    #endregion
                    // The cast to JArray holds because a serialized DataTable is an array.
                    // FirstOrDefault takes the first row that the posting call returns. With zero
                    // rows it yields null, and the response data becomes an empty object.
                    var res = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockInsertUseBill(req.Master.SheetNo).Data.Tables[0]));
                    return result.SuccessResult1()
                            .SuccessResult2(res?.FirstOrDefault() ?? new object())
                            .SuccessResult3("成功")
                            .SuccessResult4("", "")
                            .SuccessResult5(0);
                }
                catch (Exception ex)
                {
                    DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
        }
        /// <summary>
        /// 获取报溢单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetReportBadBillList(StockGetReportBadBillListReq req)
        {
            // Follows the same list pattern as StockGetUseBillList, with the overflow-bill query
            // and its filter request.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetReportBadBillList(req).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 获取报溢单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetReportBadBillInfo(StockGetReportBadBillInfoReq req)
        {
            // Returns the rows of the overflow bill named by SheetNo, as a JSON array built from
            // the first result table.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetReportBadBillInfo(req.SheetNo).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 开报溢流水单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockInsertReportBadBill(StockInsertReportBadBillReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            // Runs the same lock, recall check, delete-then-insert and detail ordering as
            // StockInsertUseBill, including use of the sales ticket tables. Only the final posting
            // call is StockInsertReportBadBill.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    #region 校检是否可以撤回
                    // When this check returns a result, the response reuses the status and message
                    // from loReturn and wraps its Data as the sheet number.
                    ReturnModel<string> loReturn = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (loReturn != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), loReturn.StatusNo))
                                     .CommonResult2(new MaPrInsertTicketResp() { SheetNo = loReturn.Data })
                                     .CommonResult3(loReturn.Message)
                                     .CommonResult4("StockInsertUseBill", "StockInsertUseBill")
                                     .CommonResult5(loReturn.Message)
                                     .CommonResult6(0);
                    }
                    #endregion

                    #region 入库过账单
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");
                    AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketMaster(req.Master);
                    // Both detail loops keep the delete-all-then-insert-all order described for
                    // the use/loss bill.
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_ticket_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketDetail(item);
                        }
                    }
                    #endregion
                    // The response carries the first row returned by the overflow-bill posting, or
                    // an empty object when that table has no rows.
                    var res = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockInsertReportBadBill(req.Master.SheetNo).Data.Tables[0]));
                    return result.SuccessResult1()
                            .SuccessResult2(res?.FirstOrDefault() ?? new object())
                            .SuccessResult3("成功")
                            .SuccessResult4("", "")
                            .SuccessResult5(0);
                }
                catch (Exception ex)
                {
                    DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
        }
        /// <summary>
        /// 获取其他出入库单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetOtherBillList(StockGetOtherBillListReq req)
        {
            // Lists other in/out bills from the request's filters, returned as a JSON array of row
            // objects with the empty-list default on error.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetOtherBillList(req).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 获取其他出入库单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockGetOtherBillInfo(StockGetOtherBillInfoReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Reads a single other in/out bill by SheetNo; a sheet with no rows yields an
                // empty JSON array, not an error.
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockGetOtherBillInfo(req.SheetNo).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 开其他出入库单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockInsertOtherBill(StockInsertOtherBillReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            // Same write sequence as the other bill-creating methods, ending with the
            // StockInsertOtherBill posting call.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    #region 校检是否可以撤回
                    ReturnModel<string> loReturn = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (loReturn != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), loReturn.StatusNo))
                                     .CommonResult2(new MaPrInsertTicketResp() { SheetNo = loReturn.Data })
                                     .CommonResult3(loReturn.Message)
                                     .CommonResult4("StockInsertUseBill", "StockInsertUseBill")
                                     .CommonResult5(loReturn.Message)
                                     .CommonResult6(0);
                    }
                    #endregion

                    #region 入库过账单
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");
                    AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketMaster(req.Master);
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        foreach (var item in req.Detail)
                        {
                            // All existing detail rows for each item's sheet number are cleared
                            // before the first detail insert below.
                            AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_ticket_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketDetail(item);
                        }
                    }
                    #endregion
                    // On success, the first row of the posting call's first table becomes the
                    // response data.
                    var res = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockInsertOtherBill(req.Master.SheetNo).Data.Tables[0]));
                    return result.SuccessResult1()
                            .SuccessResult2(res?.FirstOrDefault() ?? new object())
                            .SuccessResult3("成功")
                            .SuccessResult4("", "")
                            .SuccessResult5(0);
                }
                catch (Exception ex)
                {
                    DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
        }


        /// <summary>
        /// 审核或作废其他出入库、使用报损、报溢单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> StockApproveBill(StockApproveBillReq req)
        {
            // Data is an empty string so that the error path returns a string-typed model matching
            // the method's return type.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                // Approving or voiding is done entirely by the data layer, whose ReturnModel is
                // passed back unchanged. This method adds no lock and no recall check before the
                // call.
                return AbsStockDI.Create(req.MELROVANCustId).StockApproveBill(req);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 门店调入调出简要信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> StockSheetBriefList(StockSheetBriefListReq req)
        {
            // Transfer-in and transfer-out briefs use the same query-to-JSON-array pattern as the
            // other list methods.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Column names of the first result table become the property names of each JSON
                // object returned to the caller.
                var res = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsStockDI.Create(req.MELROVANCustId).StockSheetBriefList(req).Data.Tables[0]));
                return result.SuccessResult1()
                        .SuccessResult2(res)
                        .SuccessResult3("成功")
                        .SuccessResult4("", "")
                        .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
