/*
 * Declares the WCF service contract for a REST endpoint that is called only with HTTP POST and
 * JSON bodies. Each operation binds one UriTemplate to one method, and WCF dispatches by matching
 * the request path against these templates, not by the method name. Every request uses the wrapped
 * body style, so the JSON body is an object whose member named after the parameter, req, holds the
 * request DTO. All operations but one return a raw Stream, so the implementing class produces the
 * response bytes itself; GetNewPromotion returns a typed ReturnModel that WCF serializes to JSON.
 * Operations are independent calls with no shared state and no required order in the contract.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    /// <summary>
    /// PDA、扫码枪、自助收银的REST接口（/kmservice），由PDAServiceImpl、LocalCommonBLL和RemoteCommonBLL实现
    /// </summary>
    [ServiceContract]
    public interface IPDAService
    {
        /// <summary>
        /// WCF routes by this UriTemplate, so a client posts to DownStamp/GetRowVersion under the
        /// endpoint base address. Renaming the C# method alone leaves that URL unchanged, but
        /// editing the template breaks every caller that uses the old path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/DownStamp/GetRowVersion", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRowVersion(DownStampRequset req);

        /// <summary>
        /// Uses the same DownStamp prefix as GetRowVersion but binds its own request type,
        /// DownStampRequset2. Changes to either DTO affect only its own route, so the two request
        /// shapes can differ freely.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/DownStamp/GetRowVersion2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRowVersion2(DownStampRequset2 req);

        /// <summary>
        /// With WrappedRequest the body must look like {"req": {...}}, with the
        /// BitBranchInfoRequest fields nested under req. A bare DTO body does not bind to the
        /// parameter. Renaming req would therefore change the wire format for every client.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitBranchInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitBranchInfoList(BitBranchInfoRequest req);

        /// <summary>
        /// This template has no leading slash, while others such as /DownStamp/GetRowVersion do.
        /// UriTemplate resolves both forms against the endpoint base address, so the slash does not
        /// change which requests match.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitClientInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitClientInfoList(BitClientInfoRequest req);

        /// <summary>
        /// Every operation here is a POST. Read-only lookups such as this one therefore carry their
        /// filter in the JSON body, not in the query string, and the template declares no path or
        /// query variables.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitCustPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitCustPriceList(BitCustPriceRequest req);

        /// <summary>
        /// Because the return type is Stream, the JSON serializer is bypassed and ResponseFormat
        /// does not shape the reply. The bytes and the content type come from what the implementing
        /// method writes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemBarcodeList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemBarcodeList(BitItemBarcodeRequest req);

        /// <summary>
        /// Two other BitItemInfo request types exist, BitItemInfoRequest3 for GetItemListByItemNo
        /// and BitItemInfoRequest4 for GetItemCount. A change to BitItemInfoRequest therefore
        /// reaches only this route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemInfoList(BitItemInfoRequest req);

        /// <summary>
        /// Binds ItemInfoRequest, a different type from the BitItemInfoRequest of
        /// GetBitItemInfoList. The two item routes do not share a request schema.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllItemInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAllItemInfoList(ItemInfoRequest req);

        /// <summary>
        /// WCF refuses to open the service host if two operations declare the same method and
        /// UriTemplate. Any new route must use a template that no operation in this interface
        /// already uses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemPriceList(BitItemPriceRequest req);

        /// <summary>
        /// Operation names must also be unique within a service contract. Adding an overload of a
        /// method here would need a distinct OperationContract Name, or the host fails to load.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemSmpriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemSmpriceList(BitItemSmpriceRequest req);

        /// <summary>
        /// Compare GetItemStockList further down, which takes ItemStockRequest on its own template.
        /// The two stock routes are separate operations with separate request types.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemStockList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemStockList(BitItemStockRequest req);

        /// <summary>
        /// Its request type is distinct from ItemSupRequest and ItemSupCountRequest, which
        /// GetItemSup and GetItemSupCount take on their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemSupList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemSupList(BitItemSupRequest req);

        /// <summary>
        /// A plain lookup route. As with the others, a body that is not valid JSON fails inside
        /// WCF's deserializer before the implementing method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitItemUnitList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitItemUnitList(BitItemUnitRequest req);

        /// <summary>
        /// Binds BitPaymentInfoRequest. Nothing in the contract links it to GetPayAccount or
        /// GetPayAccountSelfBuy, which take PayAccountRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitPaymentInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitPaymentInfoList(BitPaymentInfoRequest req);

        /// <summary>
        /// Same POST, wrapped-JSON and Stream pattern as the neighbouring lookups. Only the
        /// template and the DTO type set this route apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitRegionInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitRegionInfoList(BitRegionInfoRequest req);

        /// <summary>
        /// Binds BitSupcustInfoRequest under the flat template GetBitSupcustInfoList. The method
        /// name and the template are identical here, but the template alone decides routing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitSupcustInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitSupcustInfoList(BitSupcustInfoRequest req);

        /// <summary>
        /// The detail and master operations for purchase orders are separate routes with separate
        /// DTOs. A client needing both makes two independent requests, and the contract does not
        /// tie their results together.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCotPurchaseOrderDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req);

        /// <summary>
        /// Master counterpart of GetCotPurchaseOrderDetailList. It takes
        /// CotPurchaseOrderMasterRequest, so its filter fields need not match the detail request's
        /// fields.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCotPurchaseOrderMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req);

        /// <summary>
        /// Detail route of the CotSalesOrderOri pair. Like the purchase pair, each half is fetched
        /// through its own call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCotSalesOrderOriDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req);

        /// <summary>
        /// Master half of the CotSalesOrderOri pair. It binds CotSalesOrderOriMasterRequest, not
        /// the detail type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCotSalesOrderOriMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req);

        /// <summary>
        /// Binds IctCheckInitRequest. This template is unrelated to the IctStocktaking and
        /// IctFastStocktaking upload routes below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctCheckInitList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctCheckInitList(IctCheckInitRequest req);

        /// <summary>
        /// Master list for IctDelivery uses a flat template. Its detail counterpart below is routed
        /// through a nested path instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctDeliveryMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req);

        /// <summary>
        /// Here the method name GetIctDeliveryDetailList differs from its route,
        /// /IctDeliveryDetail/GetList. Clients must post to that path, and searching by method name
        /// alone will not find callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctDeliveryDetail/GetList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req);

        /// <summary>
        /// Detail route of the IctTransferOutOri pair. It takes IctTransferOutOriDetailRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctTransferOutOriDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req);

        /// <summary>
        /// Master route of the IctTransferOutOri pair. It is separate from IctTransferOutUpload,
        /// which posts data on its own template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctTransferOutOriMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req);

        /// <summary>
        /// Binds PostSpecPriceRequest. It is separate from GetItemvipSpecPriceList, which takes
        /// ItemvipSpecPriceRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPostSpecPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPostSpecPriceList(PostSpecPriceRequest req);

        /// <summary>
        /// SatOperatorRequest is used only here. GetSatOperator further down takes
        /// SatOperatorRequest1, so the two operator routes have distinct request shapes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSatOperatorList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSatOperatorList(SatOperatorRequest req);

        /// <summary>
        /// Binds SatOperGrantRequest on a flat template. It returns a Stream like the other
        /// lookups.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSatOperGrantList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSatOperGrantList(SatOperGrantRequest req);

        /// <summary>
        /// Binds SystSystemRequest. The type name is used exactly as declared in the referenced
        /// model namespace.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSystSystemList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSystSystemList(SystSystemRequest req);

        /// <summary>
        /// Upload route that takes BitClientInfo_InsertRequest. Its template has no /Upload suffix,
        /// unlike IctReceivingNoteUpload just below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ClientInfoUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ClientInfoUpload(BitClientInfo_InsertRequest req);

        /// <summary>
        /// Nested template /IctReceivingNote/Upload. The matching list routes,
        /// GetIctReceivingNoteMasterOriList and GetIctReceivingNoteDetailOriList, use flat
        /// templates and different DTOs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctReceivingNote/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctReceivingNoteUpload(IctReceivingNoteRequest req);

        /// <summary>
        /// Binds ItemStockRequest. It is distinct from GetBitItemStockList, which has its own
        /// template and request type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemStockList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemStockList(ItemStockRequest req);

        /// <summary>
        /// Master half of the IctReceivingNote Ori pair, reached by its own POST.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctReceivingNoteMasterOriList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req);

        /// <summary>
        /// Detail half of the IctReceivingNote Ori pair. It takes IctReceivingNoteDetailOriRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetIctReceivingNoteDetailOriList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req);

        /// <summary>
        /// Upload route under /IctCancelOrder/Upload. The body must still be wrapped under req,
        /// like every other operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctCancelOrder/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctCancelOrderUpload(IctCancelOrderRequest req);

        /// <summary>
        /// Upload route under /IctPrintCode/Upload, taking IctPrintCodeRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctPrintCode/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctPrintCodeUpload(IctPrintCodeRequest req);

        /// <summary>
        /// Binds ItemvipSpecPriceRequest, spelled here with a lowercase vip as in the DTO type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemvipSpecPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req);

        /// <summary>
        /// GetPdaInfoList and GetPdaInfoList2 are two operations with separate DTOs, PdaInfoRequest
        /// and PdaInfoRequest2. Each keeps its own template, so a client chooses one by posting to
        /// that path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPdaInfoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPdaInfoList(PdaInfoRequest req);

        /// <summary>
        /// Second PdaInfo route. Its request type, PdaInfoRequest2, is separate from the first
        /// route's type, so changing one does not change the other's wire shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPdaInfoList2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPdaInfoList2(PdaInfoRequest2 req);

        /// <summary>
        /// Upload on /IctFastStocktaking/Upload with IctFastStocktakingRequest. It is a separate
        /// route and DTO from IctStocktakingUpload below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctFastStocktaking/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctFastStocktakingUpload(IctFastStocktakingRequest req);

        /// <summary>
        /// Upload on /IctStocktaking/Upload. It binds IctStocktakingRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctStocktaking/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctStocktakingUpload(IctStocktakingRequest req);

        /// <summary>
        /// SmtSalesTicketUpload takes SmtSalesTicketRequest. The wholesale variant below posts a
        /// different type to its own template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SmtSalesTicketUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SmtSalesTicketUpload(SmtSalesTicketRequest req);

        /// <summary>
        /// Binds SmtSalesWholeSalesOrderTicketRequest, so the wholesale upload has its own body
        /// schema apart from SmtSalesTicketRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SmtSalesTicketWholesaleUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req);

        /// <summary>
        /// Flat-template upload taking IctTransferOutRequest. It uses no nested /Upload path,
        /// unlike most other uploads in this interface.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "IctTransferOutUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctTransferOutUpload(IctTransferOutRequest req);

        /// <summary>
        /// Inbound counterpart on IctTransferInUpload. It binds IctTransferInRequest, not the
        /// outbound type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "IctTransferInUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctTransferInUpload(IctTransferInRequest req);

        /// <summary>
        /// Upload under /CotTransferRequestAdd/Upload. The CotTransferRequest list routes further
        /// down use a different path prefix and different DTOs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequestAdd/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CotTransferRequestAddUpload(CotTransferRequestAddRequest req);

        /// <summary>
        /// Detail route of the SmtSalesTicketOri pair. It takes SmtSalesTicketOriDetailRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSmtSalesTicketOriDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSmtSalesTicketOriDetailList(SmtSalesTicketOriDetailRequest req);

        /// <summary>
        /// Master route of the SmtSalesTicketOri pair, bound to SmtSalesTicketOriMasterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSmtSalesTicketOriMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSmtSalesTicketOriMasterList(SmtSalesTicketOriMasterRequest req);

        /// <summary>
        /// The route and method name CanceltSalesTicketUpload must be matched exactly by clients,
        /// because UriTemplate literals are compared as written.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CanceltSalesTicketUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CanceltSalesTicketUpload(CanceltSalesTicketRequest req);

        /// <summary>
        /// GetSqlServerTime is the only operation with no parameter. Under WrappedRequest no body
        /// member binds to anything, so a client can post an empty JSON object to this route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSqlServerTime", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSqlServerTime();

        /// <summary>
        /// Master route of the BitFh pair, taking BitFhMasterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitFhMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitFhMasterList(BitFhMasterRequest req);

        /// <summary>
        /// Detail route of the BitFh pair. It is fetched by a separate POST with
        /// BitFhDetailRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitFhDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitFhDetailList(BitFhDetailRequest req);

        /// <summary>
        /// Upload under /IctDeliveryReceiving/Upload. It takes IctDeliveryReceivingRequest and is
        /// separate from the IctDelivery list routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IctDeliveryReceiving/Upload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream IctDeliveryReceivingUpload(IctDeliveryReceivingRequest req);

        /// <summary>
        /// Routed at /DeviceImei/GetMachineCode. GetMachineCodeSelfBuy further down takes the same
        /// DeviceInfoRequest type but sits on a flat template, so one DTO change affects both
        /// routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/DeviceImei/GetMachineCode", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetMachineCode(DeviceInfoRequest req);

        /// <summary>
        /// Nested template under /CotTransferRequest. It binds CotTransferRequestMasterRequest,
        /// which differs from the TransferRequestMasterRequest taken by
        /// GetTransferRequestMasterList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequest/GetCotTransferMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req);

        /// <summary>
        /// Detail half of the /CotTransferRequest pair, taking CotTransferRequestDetailRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequest/GetCotTransferDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req);

        /// <summary>
        /// ApiAccessTokenRequest is also the parameter type of ForceUserOffline. Adding or renaming
        /// a field on it changes the body schema of both routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAccessToken", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAccessToken(ApiAccessTokenRequest req);

        /// <summary>
        /// Binds UnbindRequest on the flat template Unbind.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Unbind", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream Unbind(UnbindRequest req);

        /// <summary>
        /// Binds AppUserRequest. Like every list route, the response shape is whatever the
        /// implementation writes to the Stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAppUserList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAppUserList(AppUserRequest req);

        /// <summary>
        /// GetSsPrPickSale and GetSsPrPickSale2 both take SsPrPickSaleRequest on separate
        /// templates. The same body can be posted to either route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSsPrPickSale", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSsPrPickSale(SsPrPickSaleRequest req);

        /// <summary>
        /// SsPrGetItemDetailRequest is shared by GetItemDetail, GetItemInfos and
        /// GetItemDetailSelfBuy, and also by GetItemList as a list element. A change to that type
        /// reaches all four routes at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemDetail(SsPrGetItemDetailRequest req);

        /// <summary>
        /// SsPrGetVipDetailRequest is shared with GetVipDetailSelfBuy, so both routes accept the
        /// same body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipDetail(SsPrGetVipDetailRequest req);

        /// <summary>
        /// Binds SsPrGetCashierRequest. It is a different type from the SsPrGetCashierListRequest
        /// of GetCashierList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCashier", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCashier(SsPrGetCashierRequest req);

        /// <summary>
        /// SsPrRegeditCashRequest is shared with RegeditCashSelfBuy. The type and method names are
        /// used as declared.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RegeditCash", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RegeditCash(SsPrRegeditCashRequest req);

        /// <summary>
        /// PayAccountRequest is also the parameter of GetPayAccountSelfBuy, so both routes share
        /// one body schema.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPayAccount", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPayAccount(PayAccountRequest req);

        /// <summary>
        /// Binds SsPrGetCashierListRequest. Compare SsPrGetCashlist, which takes
        /// SsPrGetCashlistRequest on its own route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCashierList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCashierList(SsPrGetCashierListRequest req);

        /// <summary>
        /// Same request type as GetItemDetail, but routed at GetItemInfos. The two calls differ
        /// only in template, so the implementation decides how they differ.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemInfos", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemInfos(SsPrGetItemDetailRequest req);

        /// <summary>
        /// GetItemList is the only operation whose parameter is a collection. The wrapped body is
        /// {"req": [ ... ]}, an array of SsPrGetItemDetailRequest objects, and an empty array binds
        /// as an empty list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemList(List<SsPrGetItemDetailRequest> req);

        /// <summary>
        /// PosTSalessRequest is shared by InsertRetail, InsertRetailSelfBuy and
        /// InsertRetailSelfBuy2, while InsertRetailSelfBuy1 takes PosTSalessFirstRequest. These are
        /// four independent routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertRetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRetail(PosTSalessRequest req);

        /// <summary>
        /// Binds SsPrGetItemDetailPreRequest, a separate type from the SsPrGetItemDetailRequest
        /// used by GetItemDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemDetailPre", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req);

        /// <summary>
        /// The template is the method name SsPrGetCashlist, with lowercase list, and clients must
        /// match it as written.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SsPrGetCashlist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SsPrGetCashlist(SsPrGetCashlistRequest req);

        /// <summary>
        /// Binds SsPrRefreshRecheckStatusRequest on a flat template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SsPrRefreshRecheckStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req);

        /// <summary>
        /// Takes BitItemInfoRequest3. It does not share a type with GetBitItemInfoList or
        /// GetItemCount.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemListByItemNo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemListByItemNo(BitItemInfoRequest3 req);

        /// <summary>
        /// Takes BitItemInfoRequest4. Its result still returns as a raw Stream, so a count is
        /// delivered in whatever form the implementation writes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemCount", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemCount(BitItemInfoRequest4 req);

        /// <summary>
        /// Count route paired with GetWarehouseItemPrice below, using its own
        /// WarehouseItemPriceCountRequest. A client wanting both the count and the rows makes two
        /// calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWarehouseItemPriceCount", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req);

        /// <summary>
        /// Row route for warehouse item prices. It binds WarehouseItemPriceRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWarehouseItemPrice", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req);

        /// <summary>
        /// Binds ItemSupRequest. The count counterpart, GetItemSupCount, takes ItemSupCountRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSup", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSup(ItemSupRequest req);

        /// <summary>
        /// Count route for ItemSup, bound on a flat template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSupCount", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSupCount(ItemSupCountRequest req);

        /// <summary>
        /// Single-operator route taking SatOperatorRequest1, which is distinct from the
        /// SatOperatorRequest of GetSatOperatorList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSatOperator", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSatOperator(SatOperatorRequest1 req);

        /// <summary>
        /// SelfBuy variant sharing SsPrGetVipDetailRequest with GetVipDetail. Only the template
        /// tells the two apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipDetailSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req);

        /// <summary>
        /// SelfBuy variant sharing SsPrGetItemDetailRequest with GetItemDetail and GetItemInfos.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemDetailSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req);

        /// <summary>
        /// SelfBuy insert sharing PosTSalessRequest with InsertRetail and InsertRetailSelfBuy2.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertRetailSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRetailSelfBuy(PosTSalessRequest req);

        /// <summary>
        /// SelfBuy variant sharing SsPrRegeditCashRequest with RegeditCash.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RegeditCashSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req);

        /// <summary>
        /// Takes DeviceInfoRequest like GetMachineCode, but on the flat template
        /// GetMachineCodeSelfBuy instead of /DeviceImei/GetMachineCode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMachineCodeSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetMachineCodeSelfBuy(DeviceInfoRequest req);

        /// <summary>
        /// Takes BitBranchInfoRequest like GetBitBranchInfoList, so both branch routes accept the
        /// same body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBitBranchInfoListSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req);

        /// <summary>
        /// SelfBuy variant sharing PayAccountRequest with GetPayAccount.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPayAccountSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPayAccountSelfBuy(PayAccountRequest req);

        /// <summary>
        /// Binds JalvaRenTBagsiteminfoRequest. The template keeps the lowercase spelling
        /// GetBagsiteminfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBagsiteminfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req);

        /// <summary>
        /// Binds JalvaRenTSysConfigRequest. Which configuration entry is returned depends on the
        /// DTO's contents and the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSysConfigById", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSysConfigById(JalvaRenTSysConfigRequest req);

        /// <summary>
        /// Binds SsPrNewVipRequest on the template GetNewVip.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetNewVip", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetNewVip(SsPrNewVipRequest req);

        /// <summary>
        /// Binds SsPrGetVipTypeListRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipTypeList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipTypeList(SsPrGetVipTypeListRequest req);

        /// <summary>
        /// Binds AppVersionStatusRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAppVersionStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAppVersionStatus(AppVersionStatusRequest req);

        /// <summary>
        /// Takes UserLoginStatusRequest. GetOnlineUserList uses UserOnlineStatusRequest1 and
        /// ForceUserOffline uses ApiAccessTokenRequest, so the three user-status routes have three
        /// different body schemas.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserOffline", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UserOffline(UserLoginStatusRequest req);

        /// <summary>
        /// Binds UserOnlineStatusRequest1.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOnlineUserList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOnlineUserList(UserOnlineStatusRequest1 req);

        /// <summary>
        /// Shares ApiAccessTokenRequest with GetAccessToken. The same JSON body is accepted by both
        /// templates.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ForceUserOffline", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ForceUserOffline(ApiAccessTokenRequest req);

        /// <summary>
        /// Binds MiniProgramRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOrderInfoAndPayInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOrderInfoAndPayInfo(MiniProgramRequest req);

        /// <summary>
        /// GetPDAServiceIPAndPort and GetPDAServiceIPAndPort2 both take PDAServiceRequest. They
        /// differ only by template, so the same body works on either route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPDAServiceIPAndPort", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPDAServiceIPAndPort(PDAServiceRequest req);

        /// <summary>
        /// Second route over PDAServiceRequest. Whatever distinguishes its output from the first
        /// route comes from the implementation, not from the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPDAServiceIPAndPort2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPDAServiceIPAndPort2(PDAServiceRequest req);

        /// <summary>
        /// Binds SelfBuyBasicNecessaryInfoRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSelfBuyBasicNecessaryInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req);

        /// <summary>
        /// Master route of the TransferRequest pair. It is separate from the /CotTransferRequest
        /// routes and their DTOs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferRequestMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferRequestMasterList(TransferRequestMasterRequest req);

        /// <summary>
        /// Detail route of the TransferRequest pair, taking TransferRequestDetailRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferRequestDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferRequestDetailList(TransferRequestDetailRequest req);

        /// <summary>
        /// Upload counterpart for TransferRequest, with TransferRequestRequest as its body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TransferRequestUpload", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream TransferRequestUpload(TransferRequestRequest req);

        /// <summary>
        /// BegGoodsFormRequest is shared by the master and detail routes. One DTO carries the
        /// filter for both calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBegGoodsFormMasterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req);

        /// <summary>
        /// Same BegGoodsFormRequest as the master route, so a client can post an identical body to
        /// each template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBegGoodsFormDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req);

        /// <summary>
        /// PrintTmpSettingRequest is shared by the three GetPrintSetting routes. Only the template
        /// selects SelfBuy, ScanQRBuy or LingShouKaiDan.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintSettingSelfBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req);

        /// <summary>
        /// Second of the three print-setting routes over PrintTmpSettingRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintSettingScanQRBuy", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req);

        /// <summary>
        /// Third print-setting route. Its template uses the name GetPrintSettingLingShouKaiDan
        /// exactly as written.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintSettingLingShouKaiDan", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req);

        /// <summary>
        /// Same SsPrPickSaleRequest as GetSsPrPickSale, posted to a separate template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSsPrPickSale2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSsPrPickSale2(SsPrPickSaleRequest req);

        /// <summary>
        /// Binds VipPayRequest. VipPayRecordSync below takes the different type VipPayInfoRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipPayDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipPayDetail(VipPayRequest req);

        /// <summary>
        /// Binds VipPayInfoRequest on the flat template VipPayRecordSync.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VipPayRecordSync", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream VipPayRecordSync(VipPayInfoRequest req);

        /// <summary>
        /// Binds SectorAndPwdRequest. As with all Stream routes, the response content is whatever
        /// the implementation writes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSectorAndPwd", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSectorAndPwd(SectorAndPwdRequest req);

        /// <summary>
        /// Binds RefundGoodsRequest on the template GetRefundGoodsLst.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRefundGoodsLst", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRefundGoodsLst(RefundGoodsRequest req);

        /// <summary>
        /// Binds SsPrUpdateVipOpenidRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SsPrUpdateVipOpenid", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req);

        /// <summary>
        /// The parameter type is written with its full namespace, ItemPriceReq from the
        /// SalePromotion RequestDTO namespace, because that namespace is not imported above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPromotion", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req);

        /// <summary>
        /// Binds MaPrVipCostAndPayReq. The template keeps the spelling InserOrderAndCost, which
        /// clients must match exactly.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InserOrderAndCost", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InserOrderAndCost(MaPrVipCostAndPayReq req);

        /// <summary>
        /// GetNewPromotion is the only operation that does not return a Stream. WCF serializes the
        /// ReturnModel of PromotionModel as JSON, and because only the request is wrapped, that
        /// object is the response body itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetNewPromotion", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ReturnModel<JalvaRen.Middleware.Model.Data.Promotion.PromotionModel> GetNewPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq2 req);

        /// <summary>
        /// Takes PosTSalessFirstRequest, unlike the other retail inserts, which all take
        /// PosTSalessRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertRetailSelfBuy1", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRetailSelfBuy1(PosTSalessFirstRequest req);

        /// <summary>
        /// Takes PosTSalessRequest, the same type as InsertRetail and InsertRetailSelfBuy, on its
        /// own template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertRetailSelfBuy2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRetailSelfBuy2(PosTSalessRequest req);

        /// <summary>
        /// Binds GetCardbalanchReq on the template GetCardBalanch, with the casing and spelling as
        /// written.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCardBalanch", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCardBalanch(GetCardbalanchReq req);

        /// <summary>
        /// Binds PreConsumeCouponReqeust. The cancel route below takes a separate request type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CyraViaPreConsumeCoupon", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req);

        /// <summary>
        /// Binds CancelPreConsumeCouponReqeust. Nothing in the contract links this call to an
        /// earlier CyraViaPreConsumeCoupon call, so any pairing lives in the request data.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CyraViaCancelPreConsumeCoupon", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req);

        /// <summary>
        /// The parameter is MPCloudOrderModel from the Boss data-model namespace, written fully
        /// qualified, rather than a type from the imported request DTO namespaces.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MiniProgramCloudOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream MiniProgramCloudOrder(JalvaRen.Middleware.Model.Data.Boss.MPCloudOrderModel req);

        /// <summary>
        /// Takes RunErpProcedureCommonFuncReq. As with every operation here, the DTO must arrive
        /// wrapped under req in a POST with a JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RunErpProcedureCommonFunc", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req);
    }
}
