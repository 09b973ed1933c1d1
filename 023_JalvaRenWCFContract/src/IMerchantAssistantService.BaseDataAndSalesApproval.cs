/*
 * Declares one slice of a WCF REST service contract, in which every method becomes an HTTP POST
 * endpoint addressed by the literal path in its UriTemplate, and here that path always equals the
 * method name. Each call takes a single request object read from a JSON body and answers with a
 * raw Stream, so the implementation, not WCF's JSON serializer, decides the bytes and content type
 * the client receives. All slices of the partial interface form one contract, so every UriTemplate
 * must stay unique across all of them.
 */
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
        /// A client posts to the base address plus "/GetWarehouseItemPriceList" with a body shaped
        /// like {"req": {...}}. Because the body style is WrappedRequest, the outer JSON property
        /// must match the parameter name req exactly, so renaming the parameter breaks existing
        /// callers even though the C# still compiles.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetWarehouseItemPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetWarehouseItemPriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetWarehouseItemPriceListReq req);

        /// <summary>
        /// Shares MaPrGetItemUnitListReq with GetItemUnitListRe, so any field added to that type
        /// changes the accepted body of both endpoints at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemUnitList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemUnitList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req);

        /// <summary>
        /// Differs from GetItemUnitList only by its path. The two template literals must stay
        /// different, or WCF rejects the duplicate when the host opens.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemUnitListRe", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemUnitListRe(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req);

        /// <summary>
        /// No template variables are declared, so every input must arrive inside the wrapped req
        /// object. A GET to this path gets a 405 response instead of being routed here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOperatorList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOperatorList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperatorListReq req);

        /// <summary>
        /// ResponseFormat Json does not serialize a Stream result; the bytes pass through as
        /// written, and WCF disposes the returned stream after sending it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOperGrant", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOperGrant(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperGrantReq req);

        /// <summary>
        /// The URL comes from the UriTemplate string, not the method name, so renaming the C#
        /// method keeps the endpoint while editing the template moves it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPaymentList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPaymentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPaymentListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRegionList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRegionList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRegionListReq req);

        /// <summary>
        /// If the JSON body omits the req property, the parameter arrives as null instead of the
        /// call failing, so the implementation has to check req before it uses it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertTicketOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertTicketOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketOrderReq req);

        /// <summary>
        /// GetSalesOrderOriList and GetSalesOriList take different request types, so their bodies
        /// are validated against separate shapes despite the similar paths.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesOrderOriList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesOrderOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderOriListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesOriList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOriListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMachineCode", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetMachineCode(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetMachineCodeReq req);

        /// <summary>
        /// Even this call is POST with a wrapped body. A client must send {"req": ...}, and an
        /// empty {} body yields a null req.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSqlServerTime", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSqlServerTime(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.SqlServerTimeReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCashier", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCashier(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCashierReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RegeditCash", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RegeditCash(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrRegeditCashReq req);

        /// <summary>
        /// The request type comes from the RCPDTO.ReqDTO namespace rather than ReqDTO, so it is
        /// written fully qualified here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAppVersionStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAppVersionStatus(JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.AppVersionStatusReq req);

        /// <summary>
        /// ApproveSalesOrder, ApproveSales and ApproveSalesReturn each take their own request type,
        /// so their accepted bodies can diverge independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveSalesOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesOrderReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSpecPrice", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSpecPrice(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSpecPriceReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCustomerPifaPriceClassList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCustomerPifaPriceClassList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerPifaPriceClassListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveSales", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveSales(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveSalesReturn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveSalesReturn(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReturnReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSystemList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSystemList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSystemListReq req);

        /// <summary>
        /// The path GetBranchListQuery is paired with a request type whose name ends in WX. Routing
        /// is decided only by the template, never by the type name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchListQuery", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchListQuery(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListQueryWXReq req);

        /// <summary>
        /// Like every endpoint in this slice, it returns a Stream, so callers read whatever the
        /// implementation writes, including any error payload it chooses to produce.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DiscardSalesOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream DiscardSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrDiscardSalesOrderReq req);
    }
}
