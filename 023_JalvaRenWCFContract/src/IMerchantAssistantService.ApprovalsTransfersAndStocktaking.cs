/*
 * Partial WCF REST contract. Every operation here is a POST routed by its UriTemplate that takes a
 * JSON body and returns a raw Stream. With WrappedRequest, the body must be an object whose "req"
 * property holds the request, so renaming a parameter changes the wire format. Returning a Stream
 * skips WCF's serializer: the implementation writes the bytes itself, and ResponseFormat doesn't
 * shape them. The UriTemplate, not the method name, fixes the path, so each template must stay
 * unique across all parts of the interface.
 */
using System;
using System.IO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// Posted to ApproveReceivingNote with the body {"req": {...}} carrying
        /// MaPrApproveReceivingNoteReq fields.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveReceivingNote", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveReceivingNote(MaPrApproveReceivingNoteReq req);

        /// <summary>
        /// Posted to ApproveReceivingReturn; the wrapper key is "req", matching the parameter name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveReceivingReturn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveReceivingReturn(MaPrApproveReceivingReturnReq req);

        /// <summary>
        /// Posted to ApproveDelivery; the body's "req" object deserializes into
        /// MaPrApproveDeliveryReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveDelivery", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveDelivery(MaPrApproveDeliveryReq req);

        /// <summary>
        /// Posted to GetDeliveryOrilist, a lookup that still uses POST with a wrapped JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryOrilist(MaPrGetDeliveryOrilistReq req);

        /// <summary>
        /// Posted to GetDeliveryReceivingInfo; the response is whatever stream the implementation
        /// returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReceivingInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReceivingInfo(MaPrGetDeliveryReceivingInfoReq req);

        /// <summary>
        /// Posted to GetDeliveryReceivingList with the body {"req": {...}} for
        /// MaPrGetDeliveryReceivingListReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryReceivingList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryReceivingList(MaPrGetDeliveryReceivingListReq req);

        /// <summary>
        /// Posted to ApproveDeliveryReceiving; the wrapped "req" object maps onto
        /// MaPrApproveDeliveryReceivingReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveDeliveryReceiving", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveDeliveryReceiving(MaPrApproveDeliveryReceivingReq req);

        /// <summary>
        /// Posted to InsertDeliveryReceiving; the request arrives as JSON under the "req" key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertDeliveryReceiving", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertDeliveryReceiving(MaPrInsertDeliveryReceivingReq req);

        /// <summary>
        /// Posted to GetCheckInit with a wrapped JSON request and a raw stream reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCheckInit", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCheckInit(MaPrGetCheckInitReq req);

        /// <summary>
        /// Posted to GetTransferoutInfo; the body's "req" object becomes MaPrGetTransferoutInfoReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferoutInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferoutInfo(MaPrGetTransferoutInfoReq req);

        /// <summary>
        /// Posted to GetTransferoutList with the body {"req": {...}}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferoutList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferoutList(MaPrGetTransferoutListReq req);

        /// <summary>
        /// Posted to GetTransferoutOrilist; the path and wrapper key are fixed by the attributes
        /// and the parameter name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferoutOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferoutOrilist(MaPrGetTransferoutOrilistReq req);

        /// <summary>
        /// Posted to ApproveTransferout; the wrapped "req" object deserializes into
        /// MaPrApproveTransferoutReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveTransferout", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveTransferout(MaPrApproveTransferoutReq req);

        /// <summary>
        /// Posted to GetDeliveryspecPrice with a JSON body wrapped under "req".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryspecPrice", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryspecPrice(MaPrGetDeliveryspecPriceReq req);

        /// <summary>
        /// Posted to GetItemdeliveryclasspriceList; the path is matched as written in the
        /// UriTemplate.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemdeliveryclasspriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemdeliveryclasspriceList(MaPrGetItemdeliveryclasspriceListReq req);

        /// <summary>
        /// Posted to GetItemdeliverypriceList with the body {"req": {...}} for
        /// MaPrGetItemdeliverypriceListReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemdeliverypriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemdeliverypriceList(MaPrGetItemdeliverypriceListReq req);

        /// <summary>
        /// Posted to InsertStocktaking; the request comes in wrapped as "req" and the reply goes
        /// out as a raw stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertStocktaking", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertStocktaking(MaPrInsertStocktakingReq req);

        /// <summary>
        /// Posted to GetStocktakingInfo; the wrapped "req" object maps onto
        /// MaPrGetStocktakingInfoReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetStocktakingInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetStocktakingInfo(MaPrGetStocktakingInfoReq req);

        /// <summary>
        /// Posted to GetStocktakingList with a wrapped JSON request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetStocktakingList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetStocktakingList(MaPrGetStocktakingListReq req);

        /// <summary>
        /// Posted to InsertTransferIn; the body's "req" object becomes MaPrInsertTransferInReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertTransferIn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertTransferIn(MaPrInsertTransferInReq req);

        /// <summary>
        /// Posted to GetTransferinList with the body {"req": {...}} and a raw stream response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferinList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferinList(MaPrGetTransferinListReq req);
    }
}
