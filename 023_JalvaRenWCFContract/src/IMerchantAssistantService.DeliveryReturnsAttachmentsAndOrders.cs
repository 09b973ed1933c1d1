/*
 * Adds more POST endpoints to the same WCF contract, naming most request types through the
 * imported ReqDTO namespace. Each method keeps the contract's pattern: the path is the UriTemplate
 * literal, the single req parameter is read from a wrapped JSON body, and the Stream result is
 * sent back unchanged. Some operations here share one request type, so editing that type reshapes
 * several endpoints together.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// A body for this path looks like {"req": {...}}, where the inner object maps onto
        /// MaPrGetDeliveryReturnReceivingListReq. Unknown inner properties are ignored during
        /// deserialization, while a misnamed outer property leaves req null.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReturnReceivingList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReturnReceivingList(MaPrGetDeliveryReturnReceivingListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertDeliveryReturnReceiving", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertDeliveryReturnReceiving(MaPrInsertDeliveryReturnReceivingReq req);

        /// <summary>
        /// ApproveDeliveryReturn and ApproveDeliveryReturnReceiving have distinct request types and
        /// paths, so a client posting to the wrong one gets a body bound to the wrong shape, not a
        /// routing error.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveDeliveryReturn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveDeliveryReturn(MaPrApproveDeliveryReturnReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveDeliveryReturnReceiving", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveDeliveryReturnReceiving(MaPrApproveDeliveryReturnReceivingReq req);

        /// <summary>
        /// Takes OrderShareReq, a request type not prefixed like its neighbours. Only its property
        /// names, not the type name, appear on the wire.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOrderDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOrderDetail(OrderShareReq req);

        /// <summary>
        /// GetAttachmentList, GetAttachmentDetail, DeleteAttachment and EditAttachment all take
        /// AttachmentReq, so they accept the same body shape and differ only by path. A field added
        /// for one appears on all four.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAttachmentList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAttachmentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAttachmentDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAttachmentDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteAttachment", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream DeleteAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "EditAttachment", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream EditAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req);

        /// <summary>
        /// GetItemPrintData and GetItemPrintColumn take different request types, so the two
        /// endpoints do not share a body contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemPrintData", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemPrintData(MaPrItemPrintReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemPrintColumn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemPrintColumn(ItemPrintColumnReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetShoppingCartList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetShoppingCartList(ShoppingCartReq req);

        /// <summary>
        /// The request type is AccessTokenReq, so whatever the client sends travels inside the JSON
        /// body, not in headers or the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CheckGrantState", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CheckGrantState(AccessTokenReq req);

        /// <summary>
        /// The path segment repeats the method name exactly as spelled, so clients must post to
        /// "/InserOrderAndCost". Changing the spelling in the template would move the endpoint.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InserOrderAndCost", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InserOrderAndCost(MaPrVipCostAndPayReq req);

        /// <summary>
        /// The template has no variables, so a client cannot pass any part of the payment request
        /// in the URL; it all goes in the wrapped req object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VipIntegralPay", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream VipIntegralPay(MaPrVipIntegralPayReq req);
    }
}
