/*
 * Continues the same WCF contract with POST endpoints grouped around list, info, insert and
 * approve calls that each take their own request type from the imported ReqDTO namespace. The path
 * of every method is its UriTemplate literal, identical to the method name, and its single req
 * parameter is read from a wrapped JSON body. Every result is a raw Stream whose bytes the
 * implementation writes directly.
 */
using System;
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// A client posts {"req": {...}} to "/GetReceivingNoteList". The outer property name must
        /// be req, matching the parameter, or the method receives null.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingNoteList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingNoteList(MaPrGetReceivingNoteListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRequestList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRequestList(MaPrGetRequestListReq req);

        /// <summary>
        /// InsertReceivingNote and InsertRequest take different request types, so each insert
        /// endpoint validates its body against its own shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertReceivingNote", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertReceivingNote(MaPrInsertReceivingNoteReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertRequest", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertRequest(MaPrInsertRequestReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingNoteInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingNoteInfo(MaPrGetReceivingNoteInfoReq req);

        /// <summary>
        /// DsSheetList does not follow the Get prefix used by its neighbours. Routing depends only
        /// on the template, which here matches the method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DsSheetList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream DsSheetList(MaPrDsSheetListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryMaster", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryMaster(MaPrGetDeliveryMasterReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPurchaseOrderOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPurchaseOrderOrilist(MaPrGetPurchaseOrderOrilistReq req);

        /// <summary>
        /// The template has no variables, so any identifier needed for the approval must sit inside
        /// the wrapped req object. A GET to this path gets a 405 response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveRequest", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveRequest(MaPrApproveRequestReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingReturnList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingReturnList(MaPrGetReceivingReturnListReq req);

        /// <summary>
        /// InsertReceivingReturn, GetReceivingReturnList and GetReceivingReturnInfo each bind a
        /// separate request type, keeping their bodies independent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertReceivingReturn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertReceivingReturn(MaPrInsertReceivingReturnReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingReturnInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingReturnInfo(MaPrGetReceivingReturnInfoReq req);

        /// <summary>
        /// GetRequestInfo and GetRequestList are distinct paths with distinct request types, so a
        /// list body posted to the info path is bound to the info type's properties.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRequestInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRequestInfo(MaPrGetRequestInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPurchaseOrderInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req);

        /// <summary>
        /// WCF disposes the Stream this method returns after writing it, so the implementation must
        /// not hand back a stream it still needs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertTransferOut", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertTransferOut(MaPrInsertTransferOutReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryList(MaPrGetDeliveryListReq req);

        /// <summary>
        /// Orilist and Oriinfo endpoints appear for several document kinds here, and each uses a
        /// request type of its own.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRequestOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRequestOrilist(MaPrGetRequestOrilistReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDeliveryInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDeliveryInfo(MaPrGetDeliveryInfoReq req);

        /// <summary>
        /// GetReceivingNoteOriinfo and GetReceivingNoteOrilist differ only in their endings. Both
        /// templates must stay distinct literals, and a client that mistypes either gets no
        /// endpoint match.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingNoteOriinfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingNoteOriinfo(MaPrGetReceivingNoteOriinfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReceivingNoteOrilist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReceivingNoteOrilist(MaPrGetReceivingNoteOrilistReq req);
    }
}
