/*
 * Routes each request DTO for the merchant-assistant endpoints to a handler object and hands back
 * that handler's result, so the class works as one dispatch table. Nearly every method reads a
 * handler's Instance property and calls one method on it with the request unchanged; most return a
 * ReturnModel. The Core.GetInfo handlers mostly serve lookups, Core.insert handlers return a typed
 * response per document kind, and Core.UploadInfo handlers mostly return a string status. The only
 * field is the singleton reference; there is no other shared state. Only MaPrInsertVipCost changes
 * the request before passing it on, and the CyraVia* methods build their ReturnModel here from a
 * tuple returned by HttpRequestZT.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using MerchantAssistant2 = JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Remote
{
    /// <summary>
    /// 异地调用业务逻辑
    /// </summary>
    public class CommonRemoteBLL
    {
        /// <summary>
        /// Backing field for the single shared instance; it stays null until Instance is first read
        /// and then keeps that object for the life of the process.
        /// </summary>
        private static CommonRemoteBLL instanse = null;
        /// <summary>
        /// Creates the object on the first read and returns the same object on every later read.
        /// Because the class holds no other fields, each method's behaviour depends only on its
        /// argument and the handlers it calls.
        /// </summary>
        public static CommonRemoteBLL Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new CommonRemoteBLL();
                }
                return instanse;
            }
        }

        /// <summary>
        /// This method and those below pass their request through unchanged and return the
        /// handler's result as is, so result codes, messages and error handling come from the
        /// handler, not from this class. This one returns an untyped object payload whose shape
        /// MaPrGetItemListCore decides.
        /// </summary>
        public ReturnModel<object> MaPrGetItemList(MaPrGetItemListReq req)
        {
            return Core.GetInfo.MaPrGetItemListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Like MaPrGetItemList, the payload is typed as object, so callers must know the shape
        /// MaPrGetSalesListCore produces.
        /// </summary>
        public ReturnModel<object> MaPrGetSalesList(MaPrGetSalesListReq req)
        {
            return Core.GetInfo.MaPrGetSalesListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Unlike the other insert methods, which reach handlers under Core.insert, this one calls
        /// MaPrInsertTicketCore in the Remote.insert namespace and calls Upload rather than
        /// GetList.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertTicketResp> MaPrInsertTicket(MaPrInsertTicketReq req)
        {

            return Remote.insert.MaPrInsertTicketCore.Instance.Upload(req);
        }

        /// <summary>
        /// Returns a typed list. Two other branch lookups exist: MaPrGetBranchList2 calls GetList2
        /// on the same handler and returns an object payload, and MaPrGetBranchListQuery uses a
        /// handler built by a factory.
        /// </summary>
        public ReturnModel<List<MaPrGetBranchListResp>> MaPrGetBranchList(MaPrGetBranchListReq req)
        {
            return Core.GetInfo.MaPrGetBranchListCore.Instance.GetList(req);
        }

        /// <summary>
        /// The customer list comes back as an untyped object; MaPrGetCustomerListQuery further down
        /// uses a separate handler with its own request type.
        /// </summary>
        public ReturnModel<object> MaPrGetCustomerList(MaPrGetCustomerListReq req)
        {
            return Core.GetInfo.MaPrGetCustomerListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Customer prices come back as a typed list of MaPrGetCustpriceListResp rows, so callers
        /// can read fields without casting.
        /// </summary>
        public ReturnModel<List<MaPrGetCustpriceListResp>> MaPrGetCustpriceList(MaPrGetCustpriceListReq req)
        {
            return Core.GetInfo.MaPrGetCustpriceListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetItemInfoExtResp>> MaPrGetItemInfoExt(MaPrGetItemInfoExtReq req)
        {
            return Core.GetInfo.MaPrGetItemInfoExtCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetSupplierListResp>> MaPrGetSupplierList(MaPrGetSupplierListReq req)
        {
            return Core.GetInfo.MaPrGetSupplierListCore.Instance.GetList(req);
        }

        /// <summary>
        /// The return-ticket insert uses Core.insert, not the Remote.insert namespace that
        /// MaPrInsertTicket uses, even though both call Upload.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertTicketReturnResp> MaPrInsertTicketReturn(MaPrInsertTicketReturnReq req)
        {
            return Core.insert.MaPrInsertTicketReturnCore.Instance.Upload(req);
        }

        /// <summary>
        /// The handler's method is GetDownStamp rather than GetList, and the payload is a single
        /// string rather than a collection.
        /// </summary>
        public ReturnModel<string> MaPrGetDownStamp(MaPrGetDownStampReq req)
        {
            return Core.GetInfo.MaPrGetDownStampCore.Instance.GetDownStamp(req);
        }

        public ReturnModel<object> MaPrGetSalesInfo(MaPrGetSalesInfoReq req)
        {
            return Core.GetInfo.MaPrGetSalesInfoCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetSalesOrderList(MaPrGetSalesOrderListReq req)
        {
            return Core.GetInfo.MaPrGetSalesOrderListCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetSalesOrderInfo(MaPrGetSalesOrderInfoReq req)
        {
            return Core.GetInfo.MaPrGetSalesOrderInfoCore.Instance.GetList(req);
        }

        /// <summary>
        /// The sales-return list and info methods return typed lists, while the sales order list
        /// and info methods just above return object payloads.
        /// </summary>
        public ReturnModel<List<MaPrGetSalesReturnListResp>> MaPrGetSalesReturnList(MaPrGetSalesReturnListReq req)
        {
            return Core.GetInfo.MaPrGetSalesReturnListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetSalesReturnInfoResp>> MaPrGetSalesReturnInfo(MaPrGetSalesReturnInfoReq req)
        {
            return Core.GetInfo.MaPrGetSalesReturnInfoCore.Instance.GetList(req);
        }

        /// <summary>
        /// Core.UploadInfo handlers, used here and by the MaPrApprove* methods, return
        /// ReturnModel&lt;string&gt;, so callers get status text rather than a record.
        /// </summary>
        public ReturnModel<string> MaPrUpdateCustomerInfo(MaPrUpdateCustomerInfoReq req)
        {
            return Core.UploadInfo.MaPrUpdateCustomerInfoCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetItemBarcodeListResp>> MaPrGetItemBarcodeList(MaPrGetItemBarcodeListReq req)
        {
            return Core.GetInfo.MaPrGetItemBarcodeListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetItemSmPriceListResp>> MaPrGetItemSmPriceList(MaPrGetItemSmPriceListReq req)
        {
            return Core.GetInfo.MaPrGetItemSmPriceListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Calls GetItemSupList rather than GetList; GetItemSupListNew near the end of the class
        /// uses the same handler with a different request type and an object payload.
        /// </summary>
        public ReturnModel<List<MaPrGetItemSupListResp>> MaPrGetItemSupList(MaPrGetItemSupListReq req)
        {
            return Core.GetInfo.MaPrGetItemSupListCore.Instance.GetItemSupList(req);
        }    

        public ReturnModel<List<MaPrGetSalesDetailResp>> MaPrGetSalesDetail(MaPrGetSalesDetailReq req)
        {
            return Core.GetInfo.MaPrGetSalesDetailCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetWarehouseItemPriceListResp>> MaPrGetWarehouseItemPriceList(MaPrGetWarehouseItemPriceListReq req)
        {
            return Core.GetInfo.MaPrGetWarehouseItemPriceListCore.Instance.GetList(req);
        }

        /// <summary>
        /// MaPrGetItemUnitListCore backs this method and the next seven, so a change to that
        /// handler's Instance affects all eight endpoints at once.
        /// </summary>
        public ReturnModel<object> MaPrGetItemUnitList(MaPrGetItemUnitListReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemUnitList(req);
        }

        /// <summary>
        /// Takes the same request type as MaPrGetItemUnitList but calls GetItemUnitListRe, so the
        /// two endpoints share their input and differ only in the handler method used.
        /// </summary>
        public ReturnModel<object> MaPrGetItemUnitListRe(MaPrGetItemUnitListReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemUnitListRe(req);
        }

        /// <summary>
        /// The request type GetItemUnitList2Req comes without the MerchantAssistant2 alias, while
        /// the next five methods take their request types through that alias.
        /// </summary>
        public ReturnModel<object> MaPrGetItemUnitList2(GetItemUnitList2Req req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemUnitList2(req);
        }

        public ReturnModel<object> GetItemSubnoList(MerchantAssistant2.GetItemSubnoListReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemSubnoList(req);
        }

        public ReturnModel<object> GetClerList(MerchantAssistant2.GetClerListReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetClerList(req);
        }

        /// <summary>
        /// A write operation that is served by a handler in the GetInfo namespace; it returns an
        /// object payload rather than the string status the UploadInfo handlers return.
        /// </summary>
        public ReturnModel<object> UpdateItemUnit(MerchantAssistant2.UpdateItemUnitReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.UpdateItemUnit(req);
        }

        public ReturnModel<object> CheckItemSubno(MerchantAssistant2.CheckItemSubnoReq req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.CheckItemSubno(req);
        }

        /// <summary>
        /// Returns a single GetItemInfo2Resp rather than a list, again from the item-unit handler.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.GetItemInfo2Resp> GetItemInfo2(MerchantAssistant2.GetItemInfo2Req req)
        {
            return Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemInfo2(req);
        }


        /// <summary>
        /// MaPrGetOperatorListCore serves both this list and GetOperatorById below; the by-id
        /// variant returns one MaPrGetOperatorListResp instead of a collection.
        /// </summary>
        public ReturnModel<object> MaPrGetOperatorList(MaPrGetOperatorListReq req)
        {
            return Core.GetInfo.MaPrGetOperatorListCore.Instance.GetList(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetOperatorListResp> GetOperatorById(GetOperatorByIdReq req)
        {
            return Core.GetInfo.MaPrGetOperatorListCore.Instance.GetOperatorById(req);
        }

        /// <summary>
        /// MaPrGetOperGrantCore also backs GetOperBatchSum and GetOperBatchsumCashierList in the 班结
        /// region, so grants and batch summaries share one handler.
        /// </summary>
        public ReturnModel<List<MaPrGetOperGrantResp>> MaPrGetOperGrant(MaPrGetOperGrantReq req)
        {
            return Core.GetInfo.MaPrGetOperGrantCore.Instance.GetList(req);
        }


        /// <summary>
        /// Typed payment list; GetPaymentListsPay below calls the same handler with another request
        /// type and returns an object payload.
        /// </summary>
        public ReturnModel<List<MaPrGetPaymentListResp>> MaPrGetPaymentList(MaPrGetPaymentListReq req)
        {
            return Core.GetInfo.MaPrGetPaymentListCore.Instance.GetList(req);
        }

        public ReturnModel<object> GetPaymentListsPay(GetPaymentListsPayReq req)
        {
            return Core.GetInfo.MaPrGetPaymentListCore.Instance.GetPaymentListsPay(req);
        }

        public ReturnModel<object> MaPrGetRegionList(MaPrGetRegionListReq req)
        {
            return Core.GetInfo.MaPrGetRegionListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Core.insert handlers return a response DTO specific to the document kind, here
        /// MaPrInsertTicketOrderResp, instead of a plain status string.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertTicketOrderResp> MaPrInsertTicketOrder(MaPrInsertTicketOrderReq req)
        {
            return Core.insert.MaPrInsertTicketOrderCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetSalesOrderOriListResp>> MaPrGetSalesOrderOriList(MaPrGetSalesOrderOriListReq req)
        {
            return Core.GetInfo.MaPrGetSalesOrderOriListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetSalesOriListResp>> MaPrGetSalesOriList(MaPrGetSalesOriListReq req)
        {
            return Core.GetInfo.MaPrGetSalesOriListCore.Instance.GetList(req);
        }

        /// <summary>
        /// The device code and the server time come from handlers in the Core.GetInfo.SqlBI
        /// sub-namespace, as does PdaRestfulConfig further down.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaDeviceImeiResp> GetMachineCode(GetMachineCodeReq req)
        {
            return Core.GetInfo.SqlBI.DeviceImeiCore.Instance.GetMachineCode(req);
        }

        /// <summary>
        /// The time arrives as a string payload, so its format is whatever SqlServerTimeCore
        /// produces; nothing here parses it.
        /// </summary>
        public ReturnModel<string> GetSqlServerTime(SqlServerTimeReq req)
        {
            return Core.GetInfo.SqlBI.SqlServerTimeCore.Instance.GetSqlServerTime(req);
        }


        public ReturnModel<List<MaPrGetCashierResp>> MaPrGetCashier(MaPrGetCashierReq req)
        {
            return Core.GetInfo.MaPrGetCashierCore.Instance.GetList(req);
        }

        /// <summary>
        /// Single-cashier lookup on the same handler as MaPrGetCashier; it returns one
        /// MaPrGetCashierResp rather than a list.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetCashierResp> GetCashierByCashierNo(GetCashierByCashierNoReq req)
        {
            return Core.GetInfo.MaPrGetCashierCore.Instance.GetCashierByCashierNo(req);
        }


        /// <summary>
        /// RegeditCash lives on a GetInfo handler but returns a string status, like the UploadInfo
        /// approvals.
        /// </summary>
        public ReturnModel<string> MaPrRegeditCash(MaPrRegeditCashReq req)
        {
            return Core.GetInfo.MaPrRegeditCashCore.Instance.RegeditCash(req);
        }

        /// <summary>
        /// Approval methods such as this one share one pattern: an UploadInfo handler, a call to
        /// Upload, and a string result.
        /// </summary>
        public ReturnModel<string> MaPrApproveSalesOrder(MaPrApproveSalesOrderReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesOrderCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetSpecPriceResp>> MaPrGetSpecPrice(MaPrGetSpecPriceReq req)
        {
            return Core.GetInfo.MaPrGetSpecPriceCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>> MaPrGetCustomerPifaPriceClassList(MaPrGetCustomerPifaPriceClassListReq req)
        {
            return Core.GetInfo.MaPrGetCustomerPifaPriceClassListCore.Instance.GetList(req);
        }


        public ReturnModel<string> MaPrApproveSales(MaPrApproveSalesReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesCore.Instance.Upload(req);
        }

        public ReturnModel<string> MaPrApproveSalesReturn(MaPrApproveSalesReturnReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.Upload(req);
        }


        public ReturnModel<object> MaPrGetSystemList(MaPrGetSystemListReq req)
        {
            return Core.GetInfo.MaPrGetSystemListCore.Instance.GetList(req);
        }

        /// <summary>
        /// The handler comes from AbsMaPrGetBranchListQueryCore.Create() instead of an Instance
        /// property, so that factory decides which concrete handler serves the call. The request
        /// type ends in WX while the response type does not.
        /// </summary>
        public ReturnModel<List<MaPrGetBranchListQueryResp>> MaPrGetBranchListQuery(MaPrGetBranchListQueryWXReq req)
        {
            return Core.GetInfo.GetBranchListQuery.AbsMaPrGetBranchListQueryCore.Create().GetList(req);

        }

        /// <summary>
        /// Discarding a sales order uses Upload on an UploadInfo handler, like the approvals, and
        /// returns a string status.
        /// </summary>
        public ReturnModel<string> MaPrDiscardSalesOrder(MaPrDiscardSalesOrderReq req)
        {
            return Core.UploadInfo.MaPrDiscardSalesOrderCore.Instance.Upload(req);
        }

        public ReturnModel<object> MaPrGetReceivingNoteList(MaPrGetReceivingNoteListReq req)
        {
            return Core.GetInfo.MaPrGetReceivingNoteListCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetRequestList(MaPrGetRequestListReq req)
        {
            return Core.GetInfo.MaPrGetRequestListCore.Instance.GetList(req);
        }


        /// <summary>
        /// Receiving-note and request inserts return their own typed responses; their approvals
        /// (MaPrApproveReceivingNote, MaPrApproveRequest) are separate endpoints.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertReceivingNoteResp> MaPrInsertReceivingNote(MaPrInsertReceivingNoteReq req)
        {
            return Core.insert.MaPrInsertReceivingNoteCore.Instance.Upload(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertRequestResp> MaPrInsertRequest(MaPrInsertRequestReq req)
        {
            return Core.insert.MaPrInsertRequestCore.Instance.Upload(req);
        }


        public ReturnModel<List<MaPrGetReceivingNoteInfoResp>> MaPrGetReceivingNoteInfo(MaPrGetReceivingNoteInfoReq req)
        {
            return Core.GetInfo.MaPrGetReceivingNoteInfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrDsSheetListResp>> MaPrDsSheetList(MaPrDsSheetListReq req)
        {
            return Core.GetInfo.MaPrDsSheetListCore.Instance.GetList(req);
        }
            
        /// <summary>
        /// Delivery master rows come back as a typed list, while the delivery list and info methods
        /// below return object payloads.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryMasterResp>> MaPrGetDeliveryMaster(MaPrGetDeliveryMasterReq req) {
            return Core.GetInfo.MaPrGetDeliveryMasterCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetPurchaseOrderOrilist(MaPrGetPurchaseOrderOrilistReq req) {
            return Core.GetInfo.MaPrGetPurchaseOrderOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<string> MaPrApproveRequest(MaPrApproveRequestReq req) {
            return Core.UploadInfo.MaPrApproveRequestCore.Instance.Upload(req);
        }

        public ReturnModel<object> MaPrGetReceivingReturnList(MaPrGetReceivingReturnListReq req) {
            return Core.GetInfo.MaPrGetReceivingReturnListCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetReceivingReturnInfo(MaPrGetReceivingReturnInfoReq req) {
            return Core.GetInfo.MaPrGetReceivingReturnInfoCore.Instance.GetList(req);
        }

        /// <summary>
        /// Receiving-return insert; MaPrApproveReceivingReturn below approves through a separate
        /// UploadInfo handler.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertReceivingReturnResp> MaPrInsertReceivingReturn(MaPrInsertReceivingReturnReq req) {
            return Core.insert.MaPrInsertReceivingReturnCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> MaPrGetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req) {
            return Core.GetInfo.MaPrGetPurchaseOrderInfoCore.Instance.GetList(req);
        }

        /// <summary>
        /// Transfer-out insert; the related list, info and approval endpoints appear further down,
        /// around MaPrGetTransferoutList.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertTransferOutResp> MaPrInsertTransferOut(MaPrInsertTransferOutReq req) {
            return Core.insert.MaPrInsertTransferOutCore.Instance.Upload(req);
        }

        public ReturnModel<object> MaPrGetRequestOrilist(MaPrGetRequestOrilistReq req) {
            return Core.GetInfo.MaPrGetRequestOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetDeliveryList(MaPrGetDeliveryListReq req) {
            return Core.GetInfo.MaPrGetDeliveryListCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetDeliveryInfo(MaPrGetDeliveryInfoReq req) {
            return Core.GetInfo.MaPrGetDeliveryInfoCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetReceivingNoteOrilist(MaPrGetReceivingNoteOrilistReq req) {
            return Core.GetInfo.MaPrGetReceivingNoteOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> MaPrGetReceivingNoteOriinfo(MaPrGetReceivingNoteOriinfoReq req) {
            return Core.GetInfo.MaPrGetReceivingNoteOriinfoCore.Instance.GetList(req);
        }

        public ReturnModel<string> MaPrApproveReceivingNote(MaPrApproveReceivingNoteReq req) {
            return Core.UploadInfo.MaPrApproveReceivingNoteCore.Instance.Upload(req);
        }

        public ReturnModel<string> MaPrApproveReceivingReturn(MaPrApproveReceivingReturnReq req) {
            return Core.UploadInfo.MaPrApproveReceivingReturnCore.Instance.Upload(req);
        }

        public ReturnModel<string> MaPrApproveDelivery(MaPrApproveDeliveryReq req) {
            return Core.UploadInfo.MaPrApproveDeliveryCore.Instance.Upload(req);
        }

        public ReturnModel<object> MaPrGetDeliveryOrilist(MaPrGetDeliveryOrilistReq req) {
            return Core.GetInfo.MaPrGetDeliveryOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> MaPrGetDeliveryReceivingInfo(MaPrGetDeliveryReceivingInfoReq req) {
            return Core.GetInfo.MaPrGetDeliveryReceivingInfoCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetDeliveryReceivingList(MaPrGetDeliveryReceivingListReq req) {
            return Core.GetInfo.MaPrGetDeliveryReceivingListCore.Instance.GetList(req);
        }

        public ReturnModel<string> MaPrApproveDeliveryReceiving(MaPrApproveDeliveryReceivingReq req) {
            return Core.UploadInfo.MaPrApproveDeliveryReceivingCore.Instance.Upload(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertDeliveryReceivingResp> MaPrInsertDeliveryReceiving(MaPrInsertDeliveryReceivingReq req) {
            return Core.insert.MaPrInsertDeliveryReceivingCore.Instance.Upload(req);
        }

        /// <summary>
        /// Stock-check start-up data comes back as a typed list from MaPrGetCheckInitCore.
        /// </summary>
        public ReturnModel<List<MaPrGetCheckInitResp>> MaPrGetCheckInit(MaPrGetCheckInitReq req) {
            return Core.GetInfo.MaPrGetCheckInitCore.Instance.GetList(req);
        }



        public ReturnModel<List<MaPrGetTransferoutInfoResp>> MaPrGetTransferoutInfo(MaPrGetTransferoutInfoReq req) {
            return Core.GetInfo.MaPrGetTransferoutInfoCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetTransferoutList(MaPrGetTransferoutListReq req) {
            return Core.GetInfo.MaPrGetTransferoutListCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrGetTransferoutOrilist(MaPrGetTransferoutOrilistReq req) {
            return Core.GetInfo.MaPrGetTransferoutOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<string> MaPrApproveTransferout(MaPrApproveTransferoutReq req) {
            return Core.UploadInfo.MaPrApproveTransferoutCore.Instance.Upload(req);
        }


        /// <summary>
        /// MaPrInsertStocktakingCore also backs every Stock* method near the end of the class,
        /// covering list, info, insert and approval for several bill kinds.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertStocktakingResp> MaPrInsertStocktaking(MaPrInsertStocktakingReq req) {
            return Core.insert.MaPrInsertStocktakingCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetStocktakingListResp>> MaPrGetStocktakingList(MaPrGetStocktakingListReq req) {
            return Core.GetInfo.MaPrGetStocktakingListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetStocktakingInfoResp>> MaPrGetStocktakingInfo(MaPrGetStocktakingInfoReq req) {
            return Core.GetInfo.MaPrGetStocktakingInfoCore.Instance.GetList(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertTransferInResp> MaPrInsertTransferIn(MaPrInsertTransferInReq req) {
            return Core.insert.MaPrInsertTransferInCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetTransferinListResp>> MaPrGetTransferinList(MaPrGetTransferinListReq req) {
            return Core.GetInfo.MaPrGetTransferinListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetTransferinInfoResp>> MaPrGetTransferinInfo(MaPrGetTransferinInfoReq req) {
            return Core.GetInfo.MaPrGetTransferinInfoCore.Instance.GetList(req);
        }

        public ReturnModel<string> MaPrApproveTransferin(MaPrApproveTransferinReq req) {
            return Core.UploadInfo.MaPrApproveTransferinCore.Instance.Upload(req);
        }

        /// <summary>
        /// Fast stocktaking has its own info, list, insert and approve endpoints, separate from the
        /// regular stocktaking handlers.
        /// </summary>
        public ReturnModel<List<MaPrGetFaststocktakingInfoResp>> MaPrGetFaststocktakingInfo(MaPrGetFaststocktakingInfoReq req) {
            return Core.GetInfo.MaPrGetFaststocktakingInfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetFaststocktakingListResp>> MaPrGetFaststocktakingList(MaPrGetFaststocktakingListReq req) {
            return Core.GetInfo.MaPrGetFaststocktakingListCore.Instance.GetList(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertFastStocktakingResp> MaPrInsertFastStocktaking(MaPrInsertFastStocktakingReq req) {
            return Core.insert.MaPrInsertFastStocktakingCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetSupplierListQueryResp>> MaPrGetSupplierListQuery(MaPrGetSupplierListQueryReq req) {
            return Core.GetInfo.MaPrGetSupplierListQueryCore.Instance.GetList(req);
        }

        /// <summary>
        /// Print-code insert, with the matching list and info lookups immediately after it.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPrintCodeResp> MaPrInsertPrintCode(MaPrInsertPrintCodeReq req) {
            return Core.insert.MaPrInsertPrintCodeCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetPrintCodeListResp>>  MaPrGetPrintCodeList(MaPrGetPrintCodeListReq req) {
            return Core.GetInfo.MaPrGetPrintCodeListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetPrintCodeInfoResp>>  MaPrGetPrintCodeInfo(MaPrGetPrintCodeInfoReq req) {
            return Core.GetInfo.MaPrGetPrintCodeInfoCore.Instance.GetList(req);

        }

        /// <summary>
        /// Returns one detail object; MaPrGetPosItemDetailList reuses the same request type with
        /// GetList2 and an object payload.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetPosItemDetailResp> MaPrGetPosItemDetail(MaPrGetPosItemDetailReq req) {
            return Core.GetInfo.MaPrGetPosItemDetailCore.Instance.GetList(req);

        }

        public ReturnModel<string>  MaPrApproveFastStocktaking(MaPrApproveFastStocktakingReq req) {
            return Core.UploadInfo.MaPrApproveFastStocktakingCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrReportItemspecResp>> MaPrReportItemspec(MaPrReportItemspecReq req) {
            return Core.GetInfo.MaPrReportItemspecCore.Instance.GetList(req);

        }

        /// <summary>
        /// Returns a single VIP detail object from a GetInfo handler.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetPosVipDetailResp> MaPrGetPosVipDetail(MaPrGetPosVipDetailReq req) {
            return Core.GetInfo.MaPrGetPosVipDetailCore.Instance.GetList(req);
        }

        public ReturnModel<object> MaPrReportIteminfo(MaPrReportIteminfoReq req) {
            return Core.GetInfo.MaPrReportIteminfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrReportItemstockBranchResp>> MaPrReportItemstockBranch(MaPrReportItemstockBranchReq req) {
            return Core.GetInfo.MaPrReportItemstockBranchCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrReportItemstockResp>> MaPrReportItemstock(MaPrReportItemstockReq req) {
            return Core.GetInfo.MaPrReportItemstockCore.Instance.GetList(req);
        }

        /// <summary>
        /// Passes null as the second argument of ExecuteOrder. MaPrInsertPosSaleRe2 makes the
        /// identical call, so the two endpoints currently behave the same.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe(MaPrInsertPosSaleReReq req) {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.ExecuteOrder(req, null);
        }

        public ReturnModel<List<MaPrGetItemclsListResp>> MaPrGetItemclsList(MaPrGetItemclsListReq req) {
            return Core.GetInfo.MaPrGetItemclsListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetItemDetailPreResp>> MaPrGetItemDetailPre(MaPrGetItemDetailPreReq req) {
            return Core.GetInfo.MaPrGetItemDetailPreCore.Instance.GetList(req);
        }

        /// <summary>
        /// The request goes to AbsVipPayBI.Create, and GetVipPayDetail takes no arguments, so the
        /// request reaches the detail logic only through the object that factory builds.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetVipPayDetailResp> MaPrGetVipPayDetail(MaPrGetVipPayDetailReq req) {
            return AbsVipPayBI.Create(req).GetVipPayDetail();
        }

        public ReturnModel<string> MaPrInsertVipCost(MaPrInsertVipCostReq req) {
            // Overwrites SaleWay on the caller's request object before the insert, so any value
            // the client sent is replaced, and the caller's object still holds "A" after the call.
            req.SaleWay = "A";
            // Skips the Core layer and goes straight to the data layer. The writer is chosen by
            // AbsVipCostDI.Create from req.MELROVANCustId, and InsertVipCost receives null as its
            // second argument.
            return JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI.AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req, null);
        }

        public ReturnModel<object> MaPrGetCustomerListQuery(MaPrGetCustomerListQueryReq req) {
            return Core.GetInfo.MaPrGetCustomerListQueryCore.Instance.GetList(req);
        }

        /// <summary>
        /// PDA REST configuration is read through the SqlBI handler group, like the machine code
        /// and the server time.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.PdaRestfulConfigResp>  PdaRestfulConfig(PdaRestfulConfigReq req) {
            return Core.GetInfo.SqlBI.PdaRestfulConfigCore.Instance.GetPdaRestfulConfig(req);
        }


        /// <summary>
        /// The delete handler exposes Process rather than Upload and returns a typed
        /// MaPrSheetDeleteResp instead of a string.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrSheetDeleteResp>  MaPrSheetDelete(MaPrSheetDeleteReq req) {
            return Core.UploadInfo.MaPrSheetDeleteCore.Instance.Process(req);
        }

        public ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>>  MaPrGetPriceadjustmentBranchList(MaPrGetPriceadjustmentBranchListReq req) {
            return Core.GetInfo.MaPrGetPriceadjustmentBranchListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetPriceadjustmentInfoResp>>  MaPrGetPriceadjustmentInfo(MaPrGetPriceadjustmentInfoReq req) {
            return Core.GetInfo.MaPrGetPriceadjustmentInfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetPriceadjustmentListResp>>  MaPrGetPriceadjustmentList(MaPrGetPriceadjustmentListReq req) {
            return Core.GetInfo.MaPrGetPriceadjustmentListCore.Instance.GetList(req);
        }

        /// <summary>
        /// Price adjustments follow the insert-then-approve pair seen elsewhere: the insert returns
        /// a typed response, and the approval below returns a string.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPriceadjustmentResp> MaPrInsertPriceadjustment(MaPrInsertPriceadjustmentReq req) {
            return Core.insert.MaPrInsertPriceadjustmentCore.Instance.Upload(req);
        }

        public ReturnModel<string> MaPrApprovePriceadjustment(MaPrApprovePriceadjustmentReq req) {
            return Core.UploadInfo.MaPrApprovePriceadjustmentCore.Instance.Upload(req);
        }

        /// <summary>
        /// MaPrApprovePurchaseOrderCore also serves GetPurchaseOrderPlanList and
        /// GetPurchaseOrderPlanInfo in the 采购计划 region, so approvals and plan lookups share one
        /// handler.
        /// </summary>
        public ReturnModel<string>  MaPrApprovePurchaseOrder(MaPrApprovePurchaseOrderReq req) {
            return Core.UploadInfo.MaPrApprovePurchaseOrderCore.Instance.Upload(req);
        }

        public ReturnModel<List<MaPrGetPurchaseOrderListResp>> MaPrGetPurchaseOrderList(MaPrGetPurchaseOrderListReq req) {
            return Core.GetInfo.MaPrGetPurchaseOrderListCore.Instance.GetList(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPurchaseOrderResp> MaPrInsertPurchaseOrder(MaPrInsertPurchaseOrderReq req) {
            return Core.insert.MaPrInsertPurchaseOrderCore.Instance.Upload(req);
        }


        /// <summary>
        /// Plan insertion goes to MaPrInsertPurchaseOrderCore, the same handler as
        /// MaPrInsertPurchaseOrder, through a separate method.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.InsertPurchaseOrderPlanResp> InsertPurchaseOrderPlan(MerchantAssistant2.InsertPurchaseOrderPlanReq req)
        {
            return Core.insert.MaPrInsertPurchaseOrderCore.Instance.InsertPurchaseOrderPlan(req);
        }

        /// <summary>
        /// Plan transfer returns only a string status, unlike the typed InsertPurchaseOrderPlanResp
        /// from InsertPurchaseOrderPlan.
        /// </summary>
        public ReturnModel<string> InsertPurchaseOrderPlanTransfer(MerchantAssistant2.InsertPurchaseOrderPlanTransferReq req)
        {
            return Core.insert.MaPrInsertPurchaseOrderCore.Instance.InsertPurchaseOrderPlanTransfer(req);
        }

        /// <summary>
        /// The delivery-return group from here down follows the same split: GetInfo handlers for
        /// lookups, Core.insert for the receiving insert, UploadInfo for the two approvals.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> MaPrGetDeliveryReceivingOrilist(MaPrGetDeliveryReceivingOrilistReq req) {
            return Core.GetInfo.MaPrGetDeliveryReceivingOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> MaPrGetDeliveryReturnInfo(MaPrGetDeliveryReturnInfoReq req) {
            return Core.GetInfo.MaPrGetDeliveryReturnInfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReturnListResp>> MaPrGetDeliveryReturnList(MaPrGetDeliveryReturnListReq req) {
            return Core.GetInfo.MaPrGetDeliveryReturnListCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> MaPrGetDeliveryReturnOrilist(MaPrGetDeliveryReturnOrilistReq req) {
            return Core.GetInfo.MaPrGetDeliveryReturnOrilistCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> MaPrGetDeliveryReturnReceivingInfo(MaPrGetDeliveryReturnReceivingInfoReq req) {
            return Core.GetInfo.MaPrGetDeliveryReturnReceivingInfoCore.Instance.GetList(req);
        }

        public ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> MaPrGetDeliveryReturnReceivingList(MaPrGetDeliveryReturnReceivingListReq req) {
            return Core.GetInfo.MaPrGetDeliveryReturnReceivingListCore.Instance.GetList(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertDeliveryReturnReceivingResp>  MaPrInsertDeliveryReturnReceiving(MaPrInsertDeliveryReturnReceivingReq req) {
            return Core.insert.MaPrInsertDeliveryReturnReceivingCore.Instance.Upload(req);
        }

        public ReturnModel<string>  MaPrApproveDeliveryReturn(MaPrApproveDeliveryReturnReq req) {
            return Core.UploadInfo.MaPrApproveDeliveryReturnCore.Instance.Upload(req);
        }

        public ReturnModel<string> MaPrApproveDeliveryReturnReceiving(MaPrApproveDeliveryReturnReceivingReq req) {
            return Core.UploadInfo.MaPrApproveDeliveryReturnReceivingCore.Instance.Upload(req);
        }

       #region  会员充值优惠
        /// <summary>
        /// Takes MaPrVipCostAndPayReq, the same request type as Refund1, Refund2, PayOrder1 and
        /// PayOrder2, all handled by MaPrInsertPosSaleReCore.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> MakeVipOrder(MaPrVipCostAndPayReq req) {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.MakeVipOrder(req);                     
        }
       #endregion

        #region 分享订单（小票和账单）
        /// <summary>
        /// Returns the handler's result as a plain object without the ReturnModel wrapper used by
        /// most other methods, so callers cannot rely on its result fields here.
        /// </summary>
        public object GetOrderDetail(OrderShareReq req)
        {
            return Core.GetInfo.MaPrShareOrderCore.Instance.GetOrderDetail(req);
        }

        /// <summary>
        /// Like GetOrderDetail, this returns a bare object from MaPrShareOrderCore.
        /// </summary>
        public object GetBillShare(GetBillShareReq req)
        {
            return Core.GetInfo.MaPrShareOrderCore.Instance.GetBillShare(req);
        }

        #endregion

        #region 商品配置
        /// <summary>
        /// 获取商品配置信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetItemPrintData(MaPrItemPrintReq req)
        {
            // ItemPrintCore serves this method, GetItemPrintColumn and GetShoppingCartList, so the
            // print configuration and the shopping cart share one handler.
            return Core.GetInfo.ItemPrintCore.Instance.GetItemPrintData(req);
        }

        /// <summary>
        /// 获取配置的商品栏位
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrItemPrintResp>> GetItemPrintColumn(ItemPrintColumnReq req)
        {
            return Core.GetInfo.ItemPrintCore.Instance.GetItemPrintColumn(req);
        }

        /// <summary>
        /// The shopping cart comes from the item-print handler, not from a sales handler.
        /// </summary>
        public ReturnModel<object> GetShoppingCartList(ShoppingCartReq req)
        {
            return Core.GetInfo.ItemPrintCore.Instance.GetShoppingCartList(req);
        }

        #endregion

        #region 班结
        /// <summary>
        /// Batch summary data is served by the operator-grant handler rather than a dedicated one.
        /// </summary>
        public ReturnModel<object> GetOperBatchSum(MerchantAssistant2.GetOperBatchSumReq req)
        {
            return Core.GetInfo.MaPrGetOperGrantCore.Instance.GetOperBatchSum(req);
        }

        public ReturnModel<object> GetOperBatchsumCashierList(MerchantAssistant2.GetOperBatchsumCashierListReq req)
        {
            return Core.GetInfo.MaPrGetOperGrantCore.Instance.GetOperBatchsumCashierList(req);
        }
         

        #endregion

        #region ios线上支付
        /// <summary>
        /// The first method of the iOS online-payment region calls InsertRealSaleFirstRequest
        /// instead of ExecuteOrder.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe1(MaPrInsertPosSaleReReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.InsertRealSaleFirstRequest(req);
        }

        /// <summary>
        /// The second method makes exactly the same ExecuteOrder(req, null) call as
        /// MaPrInsertPosSaleRe.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe2(MaPrInsertPosSaleReReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.ExecuteOrder(req, null);
        }
        #endregion

        #region 采购计划
        /// <summary>
        /// Purchase-plan lookups reach the approval handler in the UploadInfo namespace even though
        /// they only read.
        /// </summary>
        public ReturnModel<object> GetPurchaseOrderPlanList(MerchantAssistant2.GetPurchaseOrderPlanListReq req)
        {
            return Core.UploadInfo.MaPrApprovePurchaseOrderCore.Instance.GetPurchaseOrderPlanList(req);
        }

        public ReturnModel<object> GetPurchaseOrderPlanInfo(MerchantAssistant2.GetPurchaseOrderPlanInfoReq req)
        {
            return Core.UploadInfo.MaPrApprovePurchaseOrderCore.Instance.GetPurchaseOrderPlanInfo(req);
        }

        #endregion

        /// <summary>
        /// The item sum for requests comes from MaPrGetRequestInfoCore, a handler no other method
        /// in this class uses.
        /// </summary>
        public ReturnModel<object> GetRequestItemSum(MerchantAssistant2.GetRequestItemSumReq req)
        {
            return Core.GetInfo.MaPrGetRequestInfoCore.Instance.GetRequestItemSum(req);
        }

        /// <summary>
        /// BranchCore serves both the league-branch credit lookup and GetDcBranchItemQty below.
        /// </summary>
        public ReturnModel<object> GetLeagueBranchCredit(MerchantAssistant2.GetLeagueBranchCreditReq req)
        {
            return Core.GetInfo.BranchCore.Instance.GetLeagueBranchCredit(req);
        }

        public ReturnModel<object> GetDcBranchItemQty(MerchantAssistant2.GetDcBranchItemQtyReq req)
        {
            return Core.GetInfo.BranchCore.Instance.GetDcBranchItemQty(req);
        }

        #region
        /// <summary>
        /// Object-payload branch list through GetList2; the request type MaPrGetBranchListReq2
        /// differs from MaPrGetBranchList's.
        /// </summary>
        public ReturnModel<object> MaPrGetBranchList2(MaPrGetBranchListReq2 req)
        {
            return Core.GetInfo.MaPrGetBranchListCore.Instance.GetList2(req);
        }
        #endregion




        /// <summary>
        /// Same request type as MaPrGetPosItemDetail, but GetList2 returns an object payload
        /// instead of a single typed detail.
        /// </summary>
        public ReturnModel<object> MaPrGetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            return Core.GetInfo.MaPrGetPosItemDetailCore.Instance.GetList2(req);
        }

         
        #region 盘点-报损盘点-用料与调拨

        /// <summary>
        /// Each bill kind in the stock regions has a list, info and insert triple on
        /// MaPrInsertStocktakingCore; approval is shared through StockApproveBill.
        /// </summary>
        public ReturnModel<object> StockGetUseBillList(MerchantAssistant2.StockGetUseBillListReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetUseBillList(req);
        }
        public ReturnModel<object> StockGetUseBillInfo(MerchantAssistant2.StockGetUseBillInfoReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetUseBillInfo(req);
        }
        public ReturnModel<object> StockInsertUseBill(MerchantAssistant2.StockInsertUseBillReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertUseBill(req);
        }
        #endregion
        #region 盘点-报损
        public ReturnModel<object> StockGetReportBadBillList(MerchantAssistant2.StockGetReportBadBillListReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetReportBadBillList(req);
        }
        public ReturnModel<object> StockGetReportBadBillInfo(MerchantAssistant2.StockGetReportBadBillInfoReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetReportBadBillInfo(req);
        }
        public ReturnModel<object> StockInsertReportBadBill(MerchantAssistant2.StockInsertReportBadBillReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertReportBadBill(req);
        }
        #endregion
        #region 其它出入库单盘点
        public ReturnModel<object> StockGetOtherBillList(MerchantAssistant2.StockGetOtherBillListReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetOtherBillList(req);
        }
        public ReturnModel<object> StockGetOtherBillInfo(MerchantAssistant2.StockGetOtherBillInfoReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockGetOtherBillInfo(req);
        }
        public ReturnModel<object> StockInsertOtherBill(MerchantAssistant2.StockInsertOtherBillReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertOtherBill(req);
        }
        #endregion

        /// <summary>
        /// One approval endpoint serves the use, report-bad and other bill kinds; it returns a
        /// string status.
        /// </summary>
        public ReturnModel<string> StockApproveBill(MerchantAssistant2.StockApproveBillReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockApproveBill(req);
        }

        /// <summary>
        /// Brief sheet listing is again served by the stocktaking insert handler.
        /// </summary>
        public ReturnModel<object> StockSheetBriefList(MerchantAssistant2.StockSheetBriefListReq req)
        {
            return Core.insert.MaPrInsertStocktakingCore.Instance.StockSheetBriefList(req);
        }
        #region
        /// <summary>
        /// Refund1 and Refund2 are separate handler methods taking the same request type; nothing
        /// in this class calls one after the other.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> Refund1(MaPrVipCostAndPayReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.Refund1(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> Refund2(MaPrVipCostAndPayReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.Refund2(req);
        }

        /// <summary>
        /// PayOrder1 returns an object payload while PayOrder2 returns a typed
        /// MaPrInsertPosSaleReResp, so callers must handle the two shapes differently.
        /// </summary>
        public ReturnModel<object> PayOrder1(MaPrVipCostAndPayReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.PayOrder1(req);
        }

        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> PayOrder2(MaPrVipCostAndPayReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.PayOrder2(req);
        }

        /// <summary>
        /// Return-bill lookups also go to the sale insert handler, not to a GetInfo handler.
        /// </summary>
        public ReturnModel<object> GetReturnBill(GetReturnBillReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.GetReturnBill(req);
        }

        public ReturnModel<object> GetReturnBillDetail(GetReturnBillDetailReq req)
        {
            return Core.insert.MaPrInsertPosSaleReCore.Instance.GetReturnBillDetail(req);
        }

        #endregion



        #region 小票打印pos pda

        /// <summary>
        /// Ticket-printing payment data for POS and PDA is served by MaPrApproveSalesReturnCore.
        /// </summary>
        public ReturnModel<object> GetSaleTicketPay(MerchantAssistant2.GetSaleTicketPayReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.GetSaleTicketPay(req);
        }

        public ReturnModel<object> GetSaleTicketPayBill(MerchantAssistant2.GetSaleTicketPayBillReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.GetSaleTicketPayBill(req);
        }

        /// <summary>
        /// InsertSaleTicketPay1 and InsertSaleTicketPay2 take the same request type and reach
        /// different handler methods.
        /// </summary>
        public ReturnModel<object> InsertSaleTicketPay1(MerchantAssistant2.InsertSaleTicketPayReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.InsertSaleTicketPay1(req);
        }

        public ReturnModel<object> InsertSaleTicketPay2(MerchantAssistant2.InsertSaleTicketPayReq req)
        {
            return Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.InsertSaleTicketPay2(req);
        }

        #endregion

        #region
        /// <summary>
        /// A newer supplier lookup on MaPrGetItemSupListCore with its own request type and an
        /// object payload.
        /// </summary>
        public ReturnModel<object> GetItemSupListNew(GetItemSupListNewReq req)
        {
            return Core.GetInfo.MaPrGetItemSupListCore.Instance.GetItemSupListNew(req);
        }
        #endregion

        #region
        /// <summary>
        /// 会员优惠积分抵扣
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> VipIntegralPay(MaPrVipIntegralPayReq req)
        {
            // The handler is under Core.Insert with a capital I, a namespace distinct from the
            // Core.insert used by the other insert methods.
            return Core.Insert.MaPrVipIntegralPayCore.Instance.VipIntegralPay(req);
        }
        #endregion

        #region 中台优惠券
        /// <summary>
        /// Calls the remote coupon service synchronously with the user, goods, branch and cashier.
        /// The returned tuple carries a success flag in Item1, the response in Item2 and a message
        /// in Item3.
        /// </summary>
        public ReturnModel<ConsumeCouponResponse> CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            // Starts from a new model that is filled on one of the two paths below.
            var data = new ReturnModel<ConsumeCouponResponse>();
            var result = HttpRequestZT.CreateInstance().PreConsumeCoupon(req.userId, req.goodsItems
                     , req.branchNo, req.cashierNo);

            if (result.Item1)
            {
                // On success, stores Item2 as the data, then calls SuccessResult6 on the same
                // chain.
                data.SuccessResult2(result.Item2).SuccessResult6();
            }
            else
            {
                // On failure, sets the ThrowException code, keeps any existing Data or else a new
                // empty ConsumeCouponResponse, uses Item3 as the message, tags the result with
                // "DWT" and this method's name, and passes an empty string last.
                data.CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.ThrowException)
                    .CommonResult2(data.Data ?? new ConsumeCouponResponse())
                    .CommonResult3(result.Item3)
                    .CommonResult4("DWT", "CyraViaPreConsumeCoupon")
                    .CommonResult5("");
            }

            return data;
        }

        /// <summary>
        /// 取消预消费
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<ConsumeCouponResponse> CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            var data = new ReturnModel<ConsumeCouponResponse>();

            // A null or empty coupon list ends the call with a fixed failure message, and the
            // remote service is never contacted.
            if (req.coupons == null || req.coupons.Count == 0)
            {
                data.CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.ThrowException)
                  .CommonResult2(data.Data ?? new ConsumeCouponResponse())
                  .CommonResult3("用户无优惠券！")
                  .CommonResult4("DWT", "CyraViaCancelPreConsumeCoupon")
                  .CommonResult5("");
                return data;
            }

                // Unlike the pre-consume call, this one also sends thirdOrderId, along with the
                // coupon list already checked above.
                var result = HttpRequestZT.CreateInstance().CyraViaCancelPreConsumeCoupon(req.thirdOrderId, req.userId
                        , req.coupons, req.branchNo, req.cashierNo);
            if (result.Item1)
            {
                data.SuccessResult2(result.Item2).SuccessResult6();
            }
            else
            {
                // The failure result has the same shape as in CyraViaPreConsumeCoupon, with the
                // platform's message in Item3 and an empty response object as data.
                data.CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.ThrowException)
                    .CommonResult2(data.Data ?? new ConsumeCouponResponse())
                    .CommonResult3(result.Item3)
                     .CommonResult4("DWT", "CyraViaCancelPreConsumeCoupon")
                    .CommonResult5("");
            }
            return data;
        }

        /// <summary>
        /// 中台标签机登录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> CyraViaCashierLogin(CashierRegisterZT req)
        {
            // A login is sent only when IsCyraVia() returns true, and it is sent on a background
            // task started through Task.Factory.
            if (HttpRequestZT.IsCyraVia())
            {
                // The task is neither awaited nor stored, so its outcome and any exception it
                // throws never reach the model returned below.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    HttpRequestZT.CreateInstance().CyraViaCashierLogin(req.cashierNo, req.cashierName
                        , req.branchNo, req.branchName);
                });
            }

            // Success is reported whether or not IsCyraVia() was true, and before the background
            // login has finished.
            var data = new ReturnModel<string>();
            data.SuccessResult2("成功").SuccessResult6();
            return data;
        }
        #endregion
    }
}
