/*
 * Completes the WCF contract with more POST endpoints, each addressed by a literal UriTemplate
 * equal to its method name and fed one req parameter from a wrapped JSON body. Responses are raw
 * Streams, so the JSON response format is not applied and the implementation writes the reply
 * bytes itself. At least one request type is shared by two endpoints, so changing it reshapes both
 * request bodies.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// A body {"req": {...}} posted to "/GetVipPayDetail" binds to MaPrGetVipPayDetailReq. An
        /// empty {} body delivers a null req.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipPayDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipPayDetail(MaPrGetVipPayDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertVipCost", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertVipCost(MaPrInsertVipCostReq req);

        /// <summary>
        /// UserOffline and ForceUserOffline take different request types, so their bodies and their
        /// paths are independent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserOffline", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UserOffline(UserOfflineReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ForceUserOffline", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ForceUserOffline(ForceUserOfflineReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCustomerListQuery", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCustomerListQuery(MaPrGetCustomerListQueryReq req);

        /// <summary>
        /// PdaRestfulConfig takes PdaRestfulConfigReq, with no template variables, so all of its
        /// input travels in the wrapped body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PdaRestfulConfig", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream PdaRestfulConfig(PdaRestfulConfigReq req);

        /// <summary>
        /// Like every endpoint here, it accepts only POST. The path must stay unique across all
        /// partial slices, or the host fails when it opens.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SheetDelete", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SheetDelete(MaPrSheetDeleteReq req);

        /// <summary>
        /// GetPriceadjustmentBranchList, GetPriceadjustmentInfo and GetPriceadjustmentList each use
        /// their own request type, although the paths share a prefix.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPriceadjustmentBranchList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPriceadjustmentBranchList(MaPrGetPriceadjustmentBranchListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPriceadjustmentInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPriceadjustmentInfo(MaPrGetPriceadjustmentInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPriceadjustmentList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPriceadjustmentList(MaPrGetPriceadjustmentListReq req);

        /// <summary>
        /// InsertPriceadjustment and ApprovePriceadjustment are separate calls with separate
        /// request types. The contract itself imposes no order between them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPriceadjustment", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPriceadjustment(MaPrInsertPriceadjustmentReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApprovePriceadjustment", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApprovePriceadjustment(MaPrApprovePriceadjustmentReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApprovePurchaseOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApprovePurchaseOrder(MaPrApprovePurchaseOrderReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPurchaseOrderList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPurchaseOrderList(MaPrGetPurchaseOrderListReq req);

        /// <summary>
        /// InsertPurchaseOrder and InsertPurchaseOrderForMP both take MaPrInsertPurchaseOrderReq,
        /// so they accept the same body and differ only by path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPurchaseOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPurchaseOrder(MaPrInsertPurchaseOrderReq req);

        /// <summary>
        /// Because the request type is shared, a field added for this endpoint also becomes part of
        /// the body accepted by InsertPurchaseOrder.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPurchaseOrderForMP", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPurchaseOrderForMP(MaPrInsertPurchaseOrderReq req);

        /// <summary>
        /// The template equals the method name, including its mixed-case Orilist ending, so client
        /// URLs must use this spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReceivingOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReceivingOrilist(MaPrGetDeliveryReceivingOrilistReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReturnInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReturnInfo(MaPrGetDeliveryReturnInfoReq req);

        /// <summary>
        /// GetDeliveryReturnList, GetDeliveryReturnInfo and GetDeliveryReturnOrilist each bind a
        /// distinct request type, so their bodies can change separately.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReturnList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReturnList(MaPrGetDeliveryReturnListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReturnOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReturnOrilist(MaPrGetDeliveryReturnOrilistReq req);

        /// <summary>
        /// The Stream returned here is sent unchanged and then disposed by WCF. Any error the
        /// caller sees as JSON must be written into that stream by the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReturnReceivingInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReturnReceivingInfo(MaPrGetDeliveryReturnReceivingInfoReq req);
    }
}
