/*
 * Handles saving sales tickets, approving and discarding sales documents, statistics queries,
 * cashier and device lookups, special prices, customer price classes, system settings and branch
 * queries, as one part of CommonBLL. Most public methods take a request DTO, build a data-layer
 * object through a static Create factory, usually keyed by the request's MELROVANCustId, and
 * return its ReturnModel. Each method with a try block catches every exception, logs it through
 * LogWriter with a "DWT:" prefix and the method name, and returns status -9 with the exception
 * message instead of throwing. Ticket saving is the one method here that takes a lock from
 * LockHelper for the sheet number and holds it across a delete-then-insert sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Data.MerchantAssistant.CashierDI;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DeviceInfoDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SpecPrice;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System.Reflection;
namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 出单业务逻辑类
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// 新增销货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertTicketOrderResp> MaPrInsertTicketOrder(MaPrInsertTicketOrderReq req)
        {
            // Built before the lock so that the early refusal and the catch block can both fill
            // the same result object.
            ReturnModel<MaPrInsertTicketOrderResp> result = new ReturnModel<MaPrInsertTicketOrderResp>();
            // The object from GetLock is both the Monitor lock and the holder of ExpireDate, so
            // the expiry check and its update below run while this object is held.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(lockObj);
            // A null ExpireDate means no save has marked this object yet. Example: a save starting
            // at second 0 sets the mark to second 3, so a second request for the same sheet at
            // second 2 finds the mark at or after now and is refused with -9, while one at second
            // 4 goes ahead.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                // This return is outside the try, so the finally block would not run and the lock
                // must be released here.
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertTicketOrderResp>(result, (-9).ToString(), "3s内不能重复保存");
            }
            // The mark is set before any database work, so the three-second window counts from the
            // start of this save and not from its end.
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                //检查销货单是否已回传
                ReturnModel<string> creturn = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                // Any non-null result from CheckReCall stops the save before anything is deleted;
                // its StatusNo and Message are passed on, and its Data comes back to the caller as
                // SheetNo.
                if (creturn != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertTicketOrderResp>(result, creturn.StatusNo, creturn.Message, new MaPrInsertTicketOrderResp() { SheetNo = creturn.Data });
                }

                // The ticket data layer is scoped to the request's MELROVANCustId, like the recall
                // check above.
                AbsTicketDI absTicketDI = AbsTicketDI.Create(req.MELROVANCustId);
                //先删除再新增
                absTicketDI.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                absTicketDI.InsertSalesTicketMaster(req.Master);
                // Old detail rows are deleted only when new details are supplied, so a null or
                // empty Detail list leaves any earlier detail rows of this sheet in place.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    absTicketDI.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");
                    // Details are inserted one at a time in list order; an exception part way
                    // through jumps to the catch, leaving only the rows inserted so far.
                    foreach (MaTSalesTicketDetail item in req.Detail)
                    {
                        absTicketDI.InsertSalesTicketDetail(item);
                    }
                }
                // The result of InsertTicketOrder, with its own status and data, is returned to
                // the caller unchanged.
                return absTicketDI.InsertTicketOrder(req.Master.SheetNo);
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                // The exception message becomes the failure message, and the data part of the
                // result is left as created.
                return CommonDealReturnModel.Fail<MaPrInsertTicketOrderResp>(result, (-9).ToString(), e.Message);
            }
            finally
            {
                // The mark is left set, so a resave within the three seconds is refused.
                Monitor.Exit(lockObj);
            }
        }

        /// <summary>
        /// 获取区域销售统计(按订货单)原始数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOrderOriListResp>> MaPrGetSalesOrderOriList(MaPrGetSalesOrderOriListReq req)
        {
            try
            {
                // Every statistics, approval and lookup method below follows the same pattern. A
                // data layer is built for the request's MELROVANCustId, which keeps each store
                // account's data apart. Its result is returned as-is, and any exception becomes a
                // -9 failure carrying the exception message.
                return AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderOriList(req.BeginDate, req.EndDate, req.OperId, req.CustNo);
            }
            catch (Exception e)
            {
                ReturnModel<List<MaPrGetSalesOrderOriListResp>> result = new ReturnModel<List<MaPrGetSalesOrderOriListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<List<MaPrGetSalesOrderOriListResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 获取区域销售统计(按序时账)原始数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOriListResp>> MaPrGetSalesOriList(MaPrGetSalesOriListReq req)
        {
            // Takes the same arguments as MaPrGetSalesOrderOriList and differs from it only in
            // calling GetSalesOriList on the data layer.
            try
            {
                return AbsSalesDI.Create(req.MELROVANCustId).GetSalesOriList(req.BeginDate, req.EndDate, req.OperId, req.CustNo);
            }
            catch (Exception e)
            {
                ReturnModel<List<MaPrGetSalesOriListResp>> result = new ReturnModel<List<MaPrGetSalesOriListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<List<MaPrGetSalesOriListResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 获取设备编号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaDeviceImeiResp> GetMachineCode(GetMachineCodeReq req)
        {
            try
            {
                // A null, empty or whitespace-only Imei is refused before any data layer is built;
                // the exception below is caught by this method and comes back as -9 with this
                // text.
                if (string.IsNullOrWhiteSpace(req.Imei))
                {
                    throw new Exception("获取设备编号时，imei不能为空");
                }
                // The whole request is passed to the data layer, not only MELROVANCustId.
                return AbsDeviceInfoDI.Create(req).GetMachineCode();
            }
            catch (Exception e)
            {
                ReturnModel<MaDeviceImeiResp> result = new ReturnModel<MaDeviceImeiResp>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<MaDeviceImeiResp>(result, (-9).ToString(), e.Message);
            }
        }
        /// <summary>
        /// 获取SQLServer时间
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> GetSqlServerTime(SqlServerTimeReq req)
        {
            // This method has no try block and does not read req; the time comes from the local
            // clock of this process, formatted as four-digit year, month and day followed by
            // 24-hour time with seconds.
            ReturnModel<string> result = new ReturnModel<string> { Data = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            return result;
        }

        /// <summary>
        /// 获取收银机信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetCashierResp>> MaPrGetCashier(MaPrGetCashierReq req)
        {
            try
            {
                // RowVersion and BranchNo are passed straight through as the data layer's filters.
                return AbsCashierDI.Create(req.MELROVANCustId).GetCashierList(req.RowVersion, req.BranchNo);
            }
            catch (Exception e)
            {
                ReturnModel<List<MaPrGetCashierResp>> result = new ReturnModel<List<MaPrGetCashierResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<List<MaPrGetCashierResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 根据收银机编号查询其它信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetCashierResp> GetCashierByCashierNo(GetCashierByCashierNoReq req)
        {
            ReturnModel<MaPrGetCashierResp> result = new ReturnModel<MaPrGetCashierResp>();
            try
            {
                // The full cashier list is fetched with the same RowVersion and BranchNo filters,
                // and the single cashier is then picked out in memory.
                ReturnModel<List<MaPrGetCashierResp>> list = AbsCashierDI.Create(req.MELROVANCustId).GetCashierList(req.RowVersion, req.BranchNo);

                // A null list or null Data yields null, as does a list with no matching CashierId,
                // and both are still reported as success. When several entries share the
                // CashierId, the first in list order is returned. The status of the list call
                // itself is not checked.
                return CommonDealReturnModel.Success<MaPrGetCashierResp>(result, list?.Data?.Where(r => r.CashierId == req.CashierNo).FirstOrDefault());
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<MaPrGetCashierResp>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 收银机信息注册
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrRegeditCash(MaPrRegeditCashReq req)
        {
            ReturnModel<string> result = new ReturnModel<string>();
            try
            {
                // RegeditCash returns a plain string rather than a ReturnModel, so this method
                // builds the result itself.
                string status = AbsCashierDI.Create(req.MELROVANCustId).RegeditCash(req.IMEI);
                // A non-empty status string becomes the success payload with code 1 and the
                // message "成功"; a null or empty string becomes a -9 failure with the message
                // "过程无返回".
                if (!string.IsNullOrEmpty(status))
                {
                    return CommonDealReturnModel.Success(result, status, null, 1, "成功");
                }
                else
                {
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), "过程无返回", "");
                }
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                // The exception path passes null as the last argument where the empty-status path
                // above passes an empty string.
                return CommonDealReturnModel.Fail(result, (-9).ToString(), e.Message, null);
            }
        }

        /// <summary>
        /// 批准销售订货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrApproveSalesOrder(MaPrApproveSalesOrderReq req)
        {
            try
            {
                // Approval of an order is identified only by OperId and SheetNo; the data layer's
                // ReturnModel is passed back as-is.
                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSalesOrder(req.OperId, req.SheetNo);
            }
            catch (Exception e)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 获取特价信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSpecPriceResp>> MaPrGetSpecPrice(MaPrGetSpecPriceReq req)
        {
            try
            {
                // Special prices are filtered by BranchNo alone.
                return AbsSpecPriceDI.Create(req.MELROVANCustId).GetSpecPrice(req.BranchNo);
            }
            catch (Exception e)
            {
                ReturnModel<List<MaPrGetSpecPriceResp>> result = new ReturnModel<List<MaPrGetSpecPriceResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<List<MaPrGetSpecPriceResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 获取客户价格分类
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>> MaPrGetCustomerPifaPriceClassList(MaPrGetCustomerPifaPriceClassListReq req)
        {
            try
            {
                // The whole request object is handed to the data layer, which picks its own
                // filters from it.
                return AbsCustomerDI.Create(req.MELROVANCustId).GetCustomerPifaPriceClassList(req);
            }
            catch (Exception e)
            {
                ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>> result = new ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<List<MaPrGetCustomerPifaPriceClassListResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 批准零售(PDA)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrApproveSales(MaPrApproveSalesReq req)
        {
            try
            {
                // Same shape as the order approval above, but calls ApproveSales on the same data
                // layer.
                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSales(req.OperId, req.SheetNo);
            }
            catch (Exception e)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 批准零售退货(PDA)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrApproveSalesReturn(MaPrApproveSalesReturnReq req)
        {
            try
            {
                // Same shape as MaPrApproveSales, but calls ApproveSalesReturn.
                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSalesReturn(req.OperId, req.SheetNo);
            }
            catch (Exception e)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 获取系统配置表信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetSystemList(MaPrGetSystemListReq req)
        {
            ReturnModel<DataTable> result = new ReturnModel<DataTable>();
            try
            {
                // The data layer returns a DataSet, and only its first table is passed back.
                ReturnModel<DataSet> list = AbsSystemDI.Create(req.MELROVANCustId).GetSystemList(req);
                // A null list or null Data gives a success with null data. A DataSet with no
                // tables makes Tables[0] throw, which the catch turns into -9.
                return CommonDealReturnModel.Success<DataTable>(result, list?.Data?.Tables[0]);
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 数据库端获取经营区域用
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetBranchListQueryResp>> MaPrGetBranchListQuery(MaPrGetBranchListQueryWXReq req)
        {
            ReturnModel<List<MaPrGetBranchListQueryResp>> result = new ReturnModel<List<MaPrGetBranchListQueryResp>>();
            try
            {
                #region 各个客户的不同类型SqlServer库数据获取业务处理
                // The branch data source is chosen by the product code in the global system
                // settings, not by anything in the request.
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {
                    //先用微库sql server数据库中的ma_t_branch表数据
                    case "22":
                    // These six codes share one call; unlike the code "15" branch, MELROVANCustId
                    // is not passed to the factory here, only BranchNo and DeliveryFlag.
                    case "18":
                    case "4":
                    case "19":
                    case "21":
                    case "29":
                        // The request is cast to both MaPrGetBranchListQueryMELROVANReq and
                        // MaPrGetBranchListQueryDefaultReq. If the runtime object is not
                        // compatible with both, the cast throws InvalidCastException, which the
                        // catch reports as -9. In this branch the last query argument is an empty
                        // string, and BranchNo goes to the factory instead.
                        return AbsBranchDI.CreateBranchWXDI(((MaPrGetBranchListQueryMELROVANReq)req).BranchNo, req.DeliveryFlag).GetBranchListQuery(((MaPrGetBranchListQueryDefaultReq)req).OperId, ((MaPrGetBranchListQueryDefaultReq)req).SheetType, ((MaPrGetBranchListQueryDefaultReq)req).ColumnType, "");
                    case "15":
                        // This branch also scopes by MELROVANCustId. As above, BranchNo is given to
                        // the factory and the query's last argument is empty.
                        return AbsBranchDI.CreateBranchXWZXDI(req.MELROVANCustId, ((MaPrGetBranchListQueryMELROVANReq)req).BranchNo).GetBranchListQuery(((MaPrGetBranchListQueryDefaultReq)req).OperId, ((MaPrGetBranchListQueryDefaultReq)req).SheetType, ((MaPrGetBranchListQueryDefaultReq)req).ColumnType, "");
                    // Any other product code uses the default data layer, built with no arguments;
                    // here BranchNo is passed as the query's last argument instead of going to the
                    // factory, the reverse of the two branches above.
                    default:
                        return AbsBranchDI.CreateDefaultDI().GetBranchListQuery(((MaPrGetBranchListQueryDefaultReq)req).OperId, ((MaPrGetBranchListQueryDefaultReq)req).SheetType, ((MaPrGetBranchListQueryDefaultReq)req).ColumnType, ((MaPrGetBranchListQueryMELROVANReq)req).BranchNo);
                }
                #endregion
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                // Cast failures in any of the branches above also end up here as -9.
                return CommonDealReturnModel.Fail<List<MaPrGetBranchListQueryResp>>(result, (-9).ToString(), e.Message);
            }
        }

        /// <summary>
        /// 作废销售订货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrDiscardSalesOrder(MaPrDiscardSalesOrderReq req)
        {
            try
            {
                // Discarding a sales order takes the same OperId and SheetNo pair as approving
                // one, and the data layer's result is returned unchanged.
                return AbsSalesDI.Create(req.MELROVANCustId).DiscardSalesOrder(req.OperId, req.SheetNo);
            }
            catch (Exception e)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, e);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), e.Message);
            }
        }
    }
}
