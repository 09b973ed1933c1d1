/*
 * Each public method picks a data-access object through a Create factory keyed by the request's
 * MELROVANCustId, forwards request fields to one data call, and returns a ReturnModel. Any
 * exception is logged under the running method's name and turned into a failure carrying the BLL
 * error code and the exception message. Methods whose data call yields a DataSet unwrap its first
 * table into a DataTable success. The sales-return save alone holds shared state: a per-sheet lock
 * object from LockHelper that refuses repeat saves within three seconds. Before the final insert
 * call, that save deletes and re-inserts the master and detail rows.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.WebApi;
using System.Data;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System.Threading;
using BranchDI = JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using CustomerDI = JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using CustpriceDI = JalvaRen.Middleware.Data.MerchantAssistant.CustpriceDI;
using DownStampDI = JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using ItemDI = JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using SalesDI = JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using SupInfoDI = JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;
using TicketDI = JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 特殊业务逻辑
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// 查询营业厅列表
        /// </summary>
        public ReturnModel<List<MaPrGetBranchListResp>> MaPrGetBranchList(MaPrGetBranchListReq req)
        {
            // rm is built up front only so the catch block has a typed result to fill; the success
            // path returns the data layer's object instead.
            ReturnModel<List<MaPrGetBranchListResp>> rm = new ReturnModel<List<MaPrGetBranchListResp>>();
            try
            {

                // The data layer is chosen by MELROVANCustId, and its result is returned unchanged,
                // including any failure status it sets.
                return BranchDI.AbsBranchDI.Create(req.MELROVANCustId).GetBranchList(req.RowVersion);

            }
            catch (Exception ex)
            {
                // The log tag is "DWT:" plus the running method's name, read by reflection at log
                // time, so every wrapper logs under its own name.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // A failure carries the numeric value of ReturnNo.BLL异常错误 as a string status, the
                // exception text as the message, and null data.
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 查询客户列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetCustomerList(MaPrGetCustomerListReq req)
        {
            ReturnModel<DataTable> rm = new ReturnModel<DataTable>();
            try
            {

                // Customer data comes back as a DataSet inside a ReturnModel, filtered only by
                // RowVersion; only its first table is passed on.
                ReturnModel<DataSet> ds = CustomerDI.AbsCustomerDI.Create(req.MELROVANCustId).GetCustomerList(req.RowVersion);

                // The result is marked success whatever status ds carried. If ds or its Data is
                // null, the success holds null data. A DataSet with no tables makes Tables[0]
                // throw, and the catch returns a failure instead.
                return CommonDealReturnModel.Success(rm, ds?.Data?.Tables[0], null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询客户特价商品列表
        /// </summary>
        public ReturnModel<List<MaPrGetCustpriceListResp>> MaPrGetCustpriceList(MaPrGetCustpriceListReq req)
        {

            try
            {


                // Six request fields are forwarded in this order: RowVersion, ItemId, UnitNo,
                // QueryCount, CustomerId, BranchNo. The data layer's result, status included, goes
                // back as is.
                ReturnModel<List<MaPrGetCustpriceListResp>> rm = CustpriceDI.AbsCustpriceDI.Create(req.MELROVANCustId).GetCustpriceList(req.RowVersion,req.ItemId,req.UnitNo,req.QueryCount,req.CustomerId,req.BranchNo);

                return rm;

            }
            catch (Exception ex)
            {
                // The empty result is created only inside the catch, since the success path never
                // needs one.
                ReturnModel<List<MaPrGetCustpriceListResp>> rm = new ReturnModel<List<MaPrGetCustpriceListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return  CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询商品信息
        /// </summary>
        public ReturnModel<List<MaPrGetItemInfoExtResp>> MaPrGetItemInfoExt(MaPrGetItemInfoExtReq req)
        {

            try
            {


                // The lookup is keyed by ItemNo alone, with no row version or branch.
                ReturnModel<List<MaPrGetItemInfoExtResp>> rm = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemInfoExt(req.ItemNo);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetItemInfoExtResp>> rm = new ReturnModel<List<MaPrGetItemInfoExtResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询供应商列表
        /// </summary>
        public ReturnModel<List<MaPrGetSupplierListResp>> MaPrGetSupplierList(MaPrGetSupplierListReq req)
        {

            try
            {


                // Like the branch, customer and barcode lists, the supplier list is filtered only
                // by RowVersion.
                ReturnModel<List<MaPrGetSupplierListResp>> rm = SupInfoDI.AbsSupInfoDI.Create(req.MELROVANCustId).GetSupplierList(req.RowVersion);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetSupplierListResp>> rm = new ReturnModel<List<MaPrGetSupplierListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 销售退货
        /// </summary>
        public ReturnModel<MaPrInsertTicketReturnResp> MaPrInsertTicketReturn(MaPrInsertTicketReturnReq req)
        {
            ReturnModel<MaPrInsertTicketReturnResp> rm = new ReturnModel<MaPrInsertTicketReturnResp>();

            #region 加锁
            // The lock object is fetched by SheetNo, so the monitor and the ExpireDate stamp guard
            // saves per sheet number. A null Master throws here, before the try, so the exception
            // leaves the method without being logged or wrapped.
            LockObj lo = LockHelper.GetLock(req.Master.SheetNo);
            // Monitor.Enter blocks while another thread holds the same object, so two saves of the
            // same object run one after the other rather than interleaving.
            Monitor.Enter(lo);
            // A stamp still in the future means a save of this sheet started under three seconds
            // ago. For example, a save at time t sets t+3s, so a call at t+2s is refused and one
            // at t+4s goes ahead.
            if (lo.ExpireDate != null && lo.ExpireDate >= DateTime.Now)
            {
                // The monitor is released by hand here because this early return sits outside the
                // try whose finally would otherwise exit it.
                Monitor.Exit(lo);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), "3s内不能重复保存", null);
            }
            // The stamp is set before any database work and stays set when the save ends.
            lo.ExpireDate = DateTime.Now.AddSeconds(3);
            #endregion

            try
            {
                // CheckReCall is asked about this sheet against the sales-return master table. Any
                // non-null result stops the save and is returned as a failure with its status, its
                // message, and its Data placed in SheetNo.
                ReturnModel<string> checkst = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_return_master");
                if (checkst != null)
                {
                    return CommonDealReturnModel.Fail(rm, checkst.StatusNo, checkst.Message, new MaPrInsertTicketReturnResp()
                    {
                       SheetNo=checkst.Data
                    });
                }


                // One data object serves every write below, so all steps go to the same
                // MELROVANCustId target.
                TicketDI.AbsTicketDI ticketDI = TicketDI.AbsTicketDI.Create(req.MELROVANCustId);
                // The master row for the sheet is deleted before the insert, so saving the same
                // sheet again replaces the row rather than adding a second one.
                ticketDI.Delete1(req.Master.SheetNo, "ma_t_sales_return_master");
                ticketDI.InsertSalesReturnMaster(req.Master);

                // Old detail rows are deleted only when new details arrive; a null or empty Detail
                // list leaves any detail rows already stored for the sheet untouched.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    ticketDI.Delete1(req.Master.SheetNo, "ma_t_sales_return_detail");
                    foreach (var item in req.Detail)
                    {
                        ticketDI.InsertSalesReturnDetail(item);
                    }
 
                }

                // This call runs after the master and detail writes and receives only the sheet
                // number; its ReturnModel replaces rm and is returned unchanged.
                rm = ticketDI.InsertTicketReturn(req.Master.SheetNo);
                return rm;

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // rm here is still the empty object from the top, because the assignment from
                // InsertTicketReturn never completed. Rows written before the exception are not
                // deleted by this method.
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
            finally
            {
                // Releasing the monitor in finally means it happens on success, on a failure
                // result from the check, and on an exception.
                Monitor.Exit(lo);
            }
        }


        /// <summary>
        /// 查询表的下载时间戳
        /// </summary>
        public ReturnModel<string> MaPrGetDownStamp(MaPrGetDownStampReq req)
        {

            try
            {


                // The stamp is looked up by TableName alone, and the data layer's result is
                // returned unchanged.
                ReturnModel<string> rm = DownStampDI.AbsGetDownStampDI.Create(req.MELROVANCustId).GetDownStamp(req.TableName);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<string> rm = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询销售小票列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetSalesInfo(MaPrGetSalesInfoReq req)
        {
            ReturnModel<DataTable> rm = new ReturnModel<DataTable>();
            try
            {

                // A single sheet is looked up by SheetNo, and its first table is unwrapped as in
                // the customer list, with the same null and empty-set behaviour.
                ReturnModel<DataSet> ds = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesInfo(req.SheetNo);

                return CommonDealReturnModel.Success(rm, ds?.Data?.Tables[0], null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 查询订货统计单列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetSalesOrderList(MaPrGetSalesOrderListReq req)
        {
            ReturnModel<DataTable> rm = new ReturnModel<DataTable>();
            try
            {

                // BeginDate, EndDate, OperId and CustNo pass straight through without checks here,
                // so any range or empty-value handling is up to the data layer.
                ReturnModel<DataSet> ds = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderList(req.BeginDate, req.EndDate, req.OperId, req.CustNo);

                return CommonDealReturnModel.Success(rm, ds?.Data?.Tables[0], null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 查询订货统计单商品列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetSalesOrderInfo(MaPrGetSalesOrderInfoReq req)
        {
            ReturnModel<DataTable> rm = new ReturnModel<DataTable>();
            try
            {

                // The whole request object goes to the data layer, which decides which of its
                // fields act as filters.
                ReturnModel<DataSet> ds = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderInfo(req);

                return CommonDealReturnModel.Success(rm, ds?.Data?.Tables[0], null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询销售退货列表
        /// </summary>
        public ReturnModel<List<MaPrGetSalesReturnListResp>> MaPrGetSalesReturnList(MaPrGetSalesReturnListReq req)
        {

            try
            {


                // This takes the same four filters as the order list, but the result is a typed
                // list rather than a DataTable, so no table unwrapping is needed.
                ReturnModel<List<MaPrGetSalesReturnListResp>> rm = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesReturnList(req.BeginDate,req.EndDate,req.OperId,req.CustNo);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetSalesReturnListResp>> rm = new ReturnModel<List<MaPrGetSalesReturnListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询销售退货单信息
        /// </summary>
        public ReturnModel<List<MaPrGetSalesReturnInfoResp>> MaPrGetSalesReturnInfo(MaPrGetSalesReturnInfoReq req)
        {

            try
            {


                ReturnModel<List<MaPrGetSalesReturnInfoResp>> rm = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesReturnInfo(req.SheetNo);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetSalesReturnInfoResp>> rm = new ReturnModel<List<MaPrGetSalesReturnInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 更改客户信息
        /// </summary>
        public ReturnModel<string> MaPrUpdateCustomerInfo(MaPrUpdateCustomerInfoReq req)
        {

            try
            {

                // The whole request is forwarded, and the data layer's status and message reach
                // the caller directly; only exceptions are reshaped here.
                return CustomerDI.AbsCustomerDI.Create(req.MELROVANCustId).UpdateCustomerInfo(req);

            }
            catch (Exception ex)
            {
                ReturnModel<string> rm = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询商品条码列表
        /// </summary>
        public ReturnModel<List<MaPrGetItemBarcodeListResp>> MaPrGetItemBarcodeList(MaPrGetItemBarcodeListReq req)
        {

            try
            {


                // Barcodes are filtered only by RowVersion, and the typed list is returned as the
                // data layer built it.
                ReturnModel<List<MaPrGetItemBarcodeListResp>> rm = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemBarcodeList(req.RowVersion);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetItemBarcodeListResp>> rm = new ReturnModel<List<MaPrGetItemBarcodeListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询商品促销价格列表
        /// </summary>
        public ReturnModel<List<MaPrGetItemSmPriceListResp>> MaPrGetItemSmPriceList(MaPrGetItemSmPriceListReq req)
        {

            try
            {


                // Note the argument order: BranchNo comes first, then RowVersion, the reverse of
                // the request-first style used elsewhere.
                ReturnModel<List<MaPrGetItemSmPriceListResp>> rm = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemSMPriceList(req.BranchNo,req.RowVersion);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetItemSmPriceListResp>> rm = new ReturnModel<List<MaPrGetItemSmPriceListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }



        /// <summary>
        /// 查询商品供应商列表
        /// </summary>
        public ReturnModel<List<MaPrGetItemSupListResp>> MaPrGetItemSupList(MaPrGetItemSupListReq req)
        {

            try
            {


                ReturnModel<List<MaPrGetItemSupListResp>> rm = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemSupList(req);
                // A failure status equal to the BLL error code triggers one retry. A failure with
                // any other status, and any success, is returned at once.
                if(rm.StatusNo== ((int)ReturnNo.BLL异常错误).ToString())
                {
                    // QueryCount is overwritten on the caller's own request object, so the caller
                    // sees 100 afterwards. A fresh data object is then created for the second
                    // call, whose result is final even if it fails again.
                    req.QueryCount = 100;
                    return ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemSupList(req);
                }
                else
                {
                    return rm;
                }

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetItemSupListResp>> rm = new ReturnModel<List<MaPrGetItemSupListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 查询销售小票详细
        /// </summary>
        public ReturnModel<List<MaPrGetSalesDetailResp>> MaPrGetSalesDetail(MaPrGetSalesDetailReq req)
        {

            try
            {


                // Detail rows are fetched by SheetNo alone, and the typed list comes back exactly
                // as the data layer returned it.
                ReturnModel<List<MaPrGetSalesDetailResp>> rm = SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSalesDetail(req.SheetNo);

                return rm;

            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetSalesDetailResp>> rm = new ReturnModel<List<MaPrGetSalesDetailResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(rm, ((int)ReturnNo.BLL异常错误).ToString(), ex.Message, null);
            }
        }

    }
}
