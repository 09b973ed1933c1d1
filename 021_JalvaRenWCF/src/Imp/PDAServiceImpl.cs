/*
 * Exposes a WCF service in which almost every operation passes its request DTO unchanged to the
 * LocalCommonBLLDebug singleton and returns the Stream that layer builds, so response content and
 * format are decided there rather than here. A few operations first overwrite PriceType on the
 * request, and several differently named operations share one business method. Two operations
 * return a fixed UTF-8 text body without calling the business layer. The last operation checks the
 * caller's access token itself, runs a procedure through CommonBLL only on two accepted status
 * codes, and serializes either outcome to indented JSON; the class holds no fields, so nothing is
 * shared between calls at this level.
 */
using JalvaRen.Middleware.Business.PDA.Core;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.WCF.Contract;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Activation;
using System.Text;

namespace JalvaRen.WCF.Imp
{
    /// <summary>
    /// PerSession gives each client session its own instance, and ConcurrencyMode.Multiple lets
    /// calls in one session run at the same time on that instance; this works only because the
    /// class keeps no fields, so any instance state added later would need its own locking.
    /// UseSynchronizationContext = false keeps calls off any captured synchronization context, and
    /// MaxItemsInObjectGraph at Int32.MaxValue lifts the serializer's cap on how many objects one
    /// message may carry, such as a long list passed to GetItemList.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerSession, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, UseSynchronizationContext = false, MaxItemsInObjectGraph = Int32.MaxValue)]
    [GlobalExceptionHandlerBehaviour(typeof(GlobalExceptionHandler))]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PDAServiceImpl : IPDAService
    {
        /// <summary>
        /// GetRowVersion and GetRowVersion2 take different request types and reach separate
        /// business methods; the Stream is passed back unread, so its encoding and layout are
        /// whatever the business layer wrote.
        /// </summary>
        public System.IO.Stream GetRowVersion(DownStampRequset req)
        {
            return LocalCommonBLLDebug.Instance.GetRowVersion(req);
        }
        public System.IO.Stream GetRowVersion2(DownStampRequset2 req)
        {
            return LocalCommonBLLDebug.Instance.GetRowVersion2(req);
        }
        public System.IO.Stream GetBitBranchInfoList(BitBranchInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitBranchInfoList(req);
        }
        public System.IO.Stream GetBitClientInfoList(BitClientInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitClientInfoList(req);
        }
        public System.IO.Stream GetBitCustPriceList(BitCustPriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitCustPriceList(req);
        }
        public System.IO.Stream GetBitItemBarcodeList(BitItemBarcodeRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemBarcodeList(req);
        }
        public System.IO.Stream GetBitItemInfoList(BitItemInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemInfoList(req);
        }
        /// <summary>
        /// Takes ItemInfoRequest rather than a Bit-prefixed request, and reaches its own business
        /// method, separate from GetBitItemInfoList above.
        /// </summary>
        public System.IO.Stream GetAllItemInfoList(ItemInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetAllItemInfoList(req);
        }
        public System.IO.Stream GetBitItemPriceList(BitItemPriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemPriceList(req);
        }
        public System.IO.Stream GetBitItemSmpriceList(BitItemSmpriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemSmpriceList(req);
        }
        public System.IO.Stream GetBitItemStockList(BitItemStockRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemStockList(req);
        }
        public System.IO.Stream GetBitItemSupList(BitItemSupRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemSupList(req);
        }
        public System.IO.Stream GetBitItemUnitList(BitItemUnitRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitItemUnitList(req);
        }
        public System.IO.Stream GetBitPaymentInfoList(BitPaymentInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitPaymentInfoList(req);
        }
        public System.IO.Stream GetBitRegionInfoList(BitRegionInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitRegionInfoList(req);
        }
        public System.IO.Stream GetBitSupcustInfoList(BitSupcustInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitSupcustInfoList(req);
        }
        public Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotPurchaseOrderDetailList(req);
        }
        public Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotPurchaseOrderMasterList(req);
        }
        public Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotSalesOrderOriDetailList(req);
        }
        public Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotSalesOrderOriMasterList(req);
        }
        public Stream GetIctCheckInitList(IctCheckInitRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctCheckInitList(req);
        }
        public Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctDeliveryMasterList(req); ;
        }
        public Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctDeliveryDetailList(req); ;
        }
        public Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctTransferOutOriDetailList(req);
        }
        public Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctTransferOutOriMasterList(req);
        }
        public Stream GetPostSpecPriceList(PostSpecPriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPostSpecPriceList(req); 
        }
        public Stream GetSatOperatorList(SatOperatorRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSatOperatorList(req);
        }
        public Stream GetSatOperGrantList(SatOperGrantRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSatOperGrantList(req);
        }
        public Stream GetSystSystemList(SystSystemRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSystSystemList(req);
        }
        /// <summary>
        /// Upload operations keep the same shape as the Get operations: the request carries the
        /// data to store and the returned Stream holds the business layer's reply, with no
        /// validation or transaction handling at this level.
        /// </summary>
        public Stream ClientInfoUpload(BitClientInfo_InsertRequest req)
        {
            return LocalCommonBLLDebug.Instance.ClientInfoUpload(req);
        }
        public Stream IctReceivingNoteUpload(IctReceivingNoteRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctReceivingNoteUpload(req);
        }
        public Stream GetItemStockList(ItemStockRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetItemStockList(req);
        }
        public Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctReceivingNoteMasterOriList(req);
        }
        public Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetIctReceivingNoteDetailOriList(req);; 
        }
        public Stream IctCancelOrderUpload(IctCancelOrderRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctCancelOrderUpload(req);
        }
        public Stream IctPrintCodeUpload(IctPrintCodeRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctPrintCodeUpload(req);
        }
        public Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetItemvipSpecPriceList(req);
        }
        public Stream GetPdaInfoList(PdaInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPdaInfoList(req);
        }

        /// <summary>
        /// A separate operation with its own request type and business method, not an overload of
        /// GetPdaInfoList, so clients can keep calling either one independently.
        /// </summary>
        public Stream GetPdaInfoList2(PdaInfoRequest2 req)
        {
            return LocalCommonBLLDebug.Instance.GetPdaInfoList2(req);
        }
        public Stream IctFastStocktakingUpload(IctFastStocktakingRequest req)
        {
            return  LocalCommonBLLDebug.Instance.IctFastStocktakingUpload(req);
        }
        public Stream IctStocktakingUpload(IctStocktakingRequest req)
        {
            return  LocalCommonBLLDebug.Instance.IctStocktakingUpload(req);
        }
        public Stream SmtSalesTicketUpload(SmtSalesTicketRequest req)
        {
            return  LocalCommonBLLDebug.Instance.SmtSalesTicketUpload(req);
        }
        /// <summary>
        /// Takes the wholesale ticket request type and reaches a business method distinct from
        /// SmtSalesTicketUpload.
        /// </summary>
        public Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            return LocalCommonBLLDebug.Instance.SmtSalesTicketWholesaleUpload(req);
        }
        public Stream IctTransferOutUpload(IctTransferOutRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctTransferOutUpload(req);
        }
        public Stream IctTransferInUpload(IctTransferInRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctTransferInUpload(req);
        }
        public Stream CotTransferRequestAddUpload(CotTransferRequestAddRequest req)
        {
            return LocalCommonBLLDebug.Instance.CotTransferRequestAddUpload(req);
        }
        public Stream GetSmtSalesTicketOriDetailList(SmtSalesTicketOriDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSmtSalesTicketOriDetailList(req);
        }
        public Stream GetSmtSalesTicketOriMasterList(SmtSalesTicketOriMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSmtSalesTicketOriMasterList(req);
        }
        public Stream CanceltSalesTicketUpload(CanceltSalesTicketRequest req)
        {
            return LocalCommonBLLDebug.Instance.CanceltSalesTicketUpload(req);
        }
        /// <summary>
        /// The only operation with no request parameter, so nothing from the caller, including any
        /// access token, reaches the business method.
        /// </summary>
        public Stream GetSqlServerTime()
        {
            return LocalCommonBLLDebug.Instance.GetSqlServerTime(); ;
        }
        public Stream GetBitFhMasterList(BitFhMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitFhMasterList(req);
        }
        public Stream GetBitFhDetailList(BitFhDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitFhDetailList(req);
        }
        public Stream IctDeliveryReceivingUpload(IctDeliveryReceivingRequest req)
        {
            return LocalCommonBLLDebug.Instance.IctDeliveryReceivingUpload(req);
        }
        public Stream GetMachineCode(DeviceInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetMachineCode(req);
        }
        public Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotTransferMasterList(req);
        }
        public Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCotTransferDetailList(req);
        }
        /// <summary>
        /// ForceUserOffline further down also takes ApiAccessTokenRequest, so a change to that DTO
        /// affects both operations.
        /// </summary>
        public Stream GetAccessToken(ApiAccessTokenRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetAccessToken(req);
        }
        public Stream Unbind(UnbindRequest req)
        {
            return LocalCommonBLLDebug.Instance.Unbind(req);
        }
        public Stream GetAppUserList(AppUserRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetAppUserList(req);
        }
        public Stream GetSsPrPickSale(SsPrPickSaleRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSsPrPickSale(req);
        }
        /// <summary>
        /// Writes PriceType = 1 into the caller's request before forwarding, overriding any value
        /// the client sent; GetItemDetailSelfBuy calls the same business method with PriceType = 0,
        /// so this value is the only difference between the two. A null request throws
        /// NullReferenceException on this assignment before the business layer is reached.
        /// </summary>
        public Stream GetItemDetail(SsPrGetItemDetailRequest req)
        {
            req.PriceType = 1;
            return LocalCommonBLLDebug.Instance.GetItemDetail(req);
        }
        public Stream GetVipDetail(SsPrGetVipDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetVipDetail(req);
        }
        public Stream GetCashier(SsPrGetCashierRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCashier(req);
        }
        public Stream RegeditCash(SsPrRegeditCashRequest req)
        {
            return LocalCommonBLLDebug.Instance.RegeditCash(req);
        }
        public Stream GetPayAccount(PayAccountRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPayAccount(req);
        }
        public Stream GetCashierList(SsPrGetCashierListRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetCashierList(req);
        }

        /// <summary>
        /// Sets PriceType = 0 on the same request type used by GetItemDetail, so a client gets the
        /// 0 price type here whatever it sent.
        /// </summary>
        public Stream GetItemInfos(SsPrGetItemDetailRequest req)
        {
            req.PriceType = 0;
            return LocalCommonBLLDebug.Instance.GetItemInfos(req);
        }

        /// <summary>
        /// Receives the whole list in one message and forwards it as is; no PriceType is set on its
        /// elements here, unlike GetItemDetail and GetItemInfos.
        /// </summary>
        public Stream GetItemList(List<SsPrGetItemDetailRequest> req)
        {
            return LocalCommonBLLDebug.Instance.GetItemList(req);
        }
        /// <summary>
        /// Calls InsertRetail, while InsertRetailBuySelf, InsertRetailSelfBuy and
        /// InsertRetailSelfBuy2 all take the same PosTSalessRequest but reach InsertRetailSelfBuy
        /// in the business layer.
        /// </summary>
        public Stream InsertRetail(PosTSalessRequest req)
        {
            return LocalCommonBLLDebug.Instance.InsertRetail(req);
        }

        /// <summary>
        /// Despite the differing operation name, this forwards to InsertRetailSelfBuy, exactly as
        /// the InsertRetailSelfBuy operation does.
        /// </summary>
        public Stream InsertRetailBuySelf(PosTSalessRequest req)
        {
            return LocalCommonBLLDebug.Instance.InsertRetailSelfBuy(req);
        }
        public Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetItemDetailPre(req);
        }
        public Stream SsPrGetCashlist(SsPrGetCashlistRequest req)
        {
            return LocalCommonBLLDebug.Instance.SsPrGetCashlist(req);
        }
        public Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req)
        {
            return LocalCommonBLLDebug.Instance.SsPrRefreshRecheckStatus(req);
        }
        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            return LocalCommonBLLDebug.Instance.GetItemListByItemNo(req);
        }
        public Stream GetItemCount(BitItemInfoRequest4 req)
        {
            return LocalCommonBLLDebug.Instance.GetItemCount(req);
        }
        public Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetWarehouseItemPriceCount(req);
        }
        public Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetWarehouseItemPrice(req);
        }
        public Stream GetItemSup(ItemSupRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetItemSup(req);
        }
        public Stream GetItemSupCount(ItemSupCountRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetItemSupCount(req);
        }
        public Stream GetSatOperator(SatOperatorRequest1 req)
        {
            return LocalCommonBLLDebug.Instance.GetSatOperator(req);
        }
        /// <summary>
        /// Forwards to the same GetVipDetail business method as the GetVipDetail operation, so both
        /// return identical results for the same request.
        /// </summary>
        public Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetVipDetail(req);
        }
        /// <summary>
        /// Same business call as GetItemDetail but with PriceType = 0; like there, the assignment
        /// mutates the incoming request and throws on null.
        /// </summary>
        public Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req)
        {
            req.PriceType = 0;
            return LocalCommonBLLDebug.Instance.GetItemDetail(req);
        }
        public Stream InsertRetailSelfBuy(PosTSalessRequest req)
        {
            return LocalCommonBLLDebug.Instance.InsertRetailSelfBuy(req);
        }
        /// <summary>
        /// Unlike GetVipDetailSelfBuy, the self-buy variants of RegeditCash, GetMachineCode,
        /// GetBitBranchInfoList and GetPayAccount each reach a distinct SelfBuy business method.
        /// </summary>
        public Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req)
        {
            return LocalCommonBLLDebug.Instance.RegeditCashSelfBuy(req);
        }
        public Stream GetMachineCodeSelfBuy(DeviceInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetMachineCodeSelfBuy(req);
        }
        public Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBitBranchInfoListSelfBuy(req); 
        }
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPayAccountSelfBuy(req);
        }
        public Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBagsiteminfo(req);
        }
        public Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSysConfigById(req);
        }
        public System.IO.Stream GetNewVip(SsPrNewVipRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetNewVip(req);
        }

        public System.IO.Stream GetVipTypeList(SsPrGetVipTypeListRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetVipTypeList(req);
        }

        public Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetAppVersionStatus(req);
        }

        public Stream UserOffline(UserLoginStatusRequest req)
        {
            return LocalCommonBLLDebug.Instance.UserOffline(req);
        }

        public Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            return LocalCommonBLLDebug.Instance.GetOnlineUserList(req);
        }

        /// <summary>
        /// Takes the same request type as GetAccessToken but reaches ForceUserOffline, so the two
        /// operations differ only in which business method handles the token request.
        /// </summary>
        public Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            return LocalCommonBLLDebug.Instance.ForceUserOffline(req);
        }
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetOrderInfoAndPayInfo(req);
        }
        /// <summary>
        /// GetPDAServiceIPAndPort and GetPDAServiceIPAndPort2 share PDAServiceRequest yet reach
        /// separate business methods, so clients pick the behaviour by operation name.
        /// </summary>
        public Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPDAServiceIPAndPort(req);
        }
        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPDAServiceIPAndPort2(req);
        }

        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSelfBuyBasicNecessaryInfo(req);
        }
        public Stream GetTransferRequestMasterList(TransferRequestMasterRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetTransferRequestMasterList(req);
        }
        public Stream GetTransferRequestDetailList(TransferRequestDetailRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetTransferRequestDetailList(req);
        }
        public Stream TransferRequestUpload(TransferRequestRequest req)
        {
            return LocalCommonBLLDebug.Instance.TransferRequestUpload(req);
        }

        /// <summary>
        /// The master and detail list operations below both take BegGoodsFormRequest, so one DTO
        /// serves both queries and the business layer decides which fields each one reads.
        /// </summary>
        public Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBegGoodsFormMasterList(req);
        }

        public Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetBegGoodsFormDetailList(req);
        }
        /// <summary>
        /// The three print-setting operations share PrintTmpSettingRequest and differ only in the
        /// business method they reach.
        /// </summary>
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPrintSettingSelfBuy(req);
        }
        public Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPrintSettingScanQRBuy(req);
        }

        public Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetPrintSettingLingShouKaiDan(req);
        }
        public Stream GetSsPrPickSale2(SsPrPickSaleRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSsPrPickSale2(req);
        }
        public Stream GetVipPayDetail(VipPayRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetVipPayDetail(req);
        }
        public Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            return LocalCommonBLLDebug.Instance.VipPayRecordSync(req);
        }
        public Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetSectorAndPwd(req);
        }
        public Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            return LocalCommonBLLDebug.Instance.GetRefundGoodsLst(req);
        }
        public Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req)
        {
            return LocalCommonBLLDebug.Instance.SsPrUpdateVipOpenid(req);
        }
        /// <summary>
        /// GetSingleItemPromotion and GetPromotion forward the same ItemPriceReq type to the same
        /// GetPromotion business method, so both operations give the same result.
        /// </summary>
        public Stream GetSingleItemPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req)
        {
            return LocalCommonBLLDebug.Instance.GetPromotion(req);
        }
        public Stream GetPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req)
        {
            return LocalCommonBLLDebug.Instance.GetPromotion(req);
        }

        /// <summary>
        /// Returns a fixed short UTF-8 body without reading the request or calling the business
        /// layer; Encoding.UTF8.GetBytes writes no byte-order mark, so the body is exactly those
        /// bytes.
        /// </summary>
        public Stream UploadTest(DownStampRequset req)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes("uptest"));
        }

        /// <summary>
        /// Like UploadTest, returns a fixed UTF-8 body and never reaches the business layer, unlike
        /// GetRowVersion and GetRowVersion2.
        /// </summary>
        public Stream GetRowVersion1(DownStampRequset req)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes("test"));
        }

        /// <summary>
        /// InserOrderAndCost is called by that exact name in the business layer, so the contract
        /// operation and the business method must be renamed together.
        /// </summary>
        public Stream InserOrderAndCost(MaPrVipCostAndPayReq req)
        {
            return LocalCommonBLLDebug.Instance.InserOrderAndCost(req);
        }
        /// <summary>
        /// The only operation returning a typed ReturnModel rather than a Stream, so WCF serializes
        /// this result itself instead of sending bytes the business layer prepared.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.Data.Promotion.PromotionModel> GetNewPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq2 req)
        {
            return LocalCommonBLLDebug.Instance.GetNewPromotion(req);
        }

        /// <summary>
        /// InsertRetailSelfBuy1 takes PosTSalessFirstRequest and has its own business method, while
        /// InsertRetailSelfBuy2 below goes back to InsertRetailSelfBuy with the ordinary request
        /// type.
        /// </summary>
        public Stream InsertRetailSelfBuy1(PosTSalessFirstRequest req)
        {
            return LocalCommonBLLDebug.Instance.InsertRetailSelfBuy1(req);
        }

        public Stream InsertRetailSelfBuy2(PosTSalessRequest req)
        {
            return LocalCommonBLLDebug.Instance.InsertRetailSelfBuy(req);
        }

        public Stream GetCardBalanch(GetCardbalanchReq req)
        {
            return LocalCommonBLLDebug.Instance.GetCardBalanch(req);
        }
        /// <summary>
        /// The pre-consume and cancel-pre-consume coupon operations take separate request types and
        /// reach separate business methods; nothing here links a cancel to an earlier pre-consume.
        /// </summary>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            return LocalCommonBLLDebug.Instance.CyraViaPreConsumeCoupon(req);
        }
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            return LocalCommonBLLDebug.Instance.CyraViaCancelPreConsumeCoupon(req);
        }

        /// <summary>
        /// Takes a data model from the Boss namespace as its request instead of a request DTO, so
        /// fields added to that model also become part of this operation's input.
        /// </summary>
        public Stream MiniProgramCloudOrder(JalvaRen.Middleware.Model.Data.Boss.MPCloudOrderModel req)
        {
            return LocalCommonBLLDebug.Instance.MiniProgramCloudOrder(req);
        }

        /// <summary>
        /// Unlike the other operations, this one checks the access token here and serializes the
        /// response itself, calling CommonBLL.Instance for the procedure instead of
        /// LocalCommonBLLDebug. A null request throws on req.AccessToken before any validation
        /// happens.
        /// </summary>
        public Stream RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req)
        {
            // Both responses share this converter, so every DateTime in them is written as
            // year-month-day and 24-hour time to the second, with no fraction or offset.
            var timeOffset = new IsoDateTimeConverter();
            timeOffset.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

            // Validation goes through LocalCommonBLLDebug even though the procedure itself runs
            // through CommonBLL, so the two singletons must agree on what a valid token is.
            var access = LocalCommonBLLDebug.Instance.ValidateAccessToken(req.AccessToken);
            // Only StatusNo "-100" or "-15" lets the call go on to the procedure; any other value,
            // for example "0" or an empty string, stops here. The numbers are compared as their
            // string forms because StatusNo is checked as text.
            if (access.StatusNo != (-100).ToString() && access.StatusNo != (-15).ToString())
            {
                // On rejection the whole validation result object, not just its status, is sent
                // back as indented JSON, so the caller sees every field it carries.
                string accessJsonStr = JsonConvert.SerializeObject(access, Newtonsoft.Json.Formatting.Indented, timeOffset);

                return new MemoryStream(Encoding.UTF8.GetBytes(accessJsonStr));
            }

            // The procedure runs only after validation passes, and its result is serialized with
            // the same converter and indentation as the rejection path, so clients read one JSON
            // format either way.
            string result = JsonConvert.SerializeObject(CommonBLL.Instance.RunErpProcedureCommonFunc(req), Newtonsoft.Json.Formatting.Indented, timeOffset);
            // A new MemoryStream over the UTF-8 bytes starts at position 0, so WCF sends the whole
            // JSON text from its first byte.
            return new MemoryStream(Encoding.UTF8.GetBytes(result));
        }
    }
}
