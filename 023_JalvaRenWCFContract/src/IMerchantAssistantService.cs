/*
 * Declares the first merchant assistant contract as WCF web HTTP operations, each reached by a
 * JSON POST to a fixed route. Every operation takes one request DTO, read from a JSON body that
 * wraps it under the member "req", and returns a Stream whose bytes the implementing class writes
 * itself. Routes come only from each UriTemplate, so the route literal, the parameter name and the
 * DTO shape together form what clients depend on. Because the interface is partial, another part
 * declared in the same namespace and assembly merges into this one contract.
 */
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    /// <summary>
    /// 商户助手REST接口v1（/merchantassistant）
    /// </summary>
    [ServiceContract]
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// GetAccessToken binds AccessTokenReq like every other route here: a body of the form
        /// {"req": {...}} puts the inner object into req. A top-level object without a "req" member
        /// leaves the parameter null instead of rejecting the request, so the implementation sees
        /// null.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAccessToken", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetAccessToken(AccessTokenReq req);

        /// <summary>
        /// The template is a fixed literal with no path or query variables, so all criteria for
        /// this listing travel in the body. A GET to the same address matches the template but not
        /// the method, and WCF answers 405 Method Not Allowed without calling the operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchList(MaPrGetBranchListReq req);

        /// <summary>
        /// ResponseFormat Json does not serialize a Stream result. The bytes go out exactly as the
        /// implementation writes them, and the Content-Type header is whatever the implementation
        /// sets, otherwise application/octet-stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCustomerList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCustomerList(MaPrGetCustomerListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCustpriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCustpriceList(MaPrGetCustpriceListReq req);

        /// <summary>
        /// GetDownStamp binds MaPrGetDownStampReq, while the second contract's GetDownStampNew
        /// takes a different type. The two routes therefore accept separate JSON shapes, and a
        /// change to one type leaves the other route untouched.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDownStamp", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDownStamp(MaPrGetDownStampReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemInfoExt", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemInfoExt(MaPrGetItemInfoExtReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemList(MaPrGetItemListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesList(MaPrGetSalesListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSupplierList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSupplierList(MaPrGetSupplierListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertTicket", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertTicket(MaPrInsertTicketReq req);

        /// <summary>
        /// Tickets and ticket returns bind separate DTO types. The JSON data contract serializer
        /// ignores members a type does not declare, so a ticket body posted to InsertTicketReturn
        /// binds only the members whose names match MaPrInsertTicketReturnReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertTicketReturn", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertTicketReturn(MaPrInsertTicketReturnReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesInfo(MaPrGetSalesInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesOrderList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesOrderList(MaPrGetSalesOrderListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesOrderInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesOrderInfo(MaPrGetSalesOrderInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesReturnList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesReturnList(MaPrGetSalesReturnListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesReturnInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesReturnInfo(MaPrGetSalesReturnInfoReq req);

        /// <summary>
        /// Operation names default to method names and must be unique within the contract. An
        /// overload of any method here would stop the service host from building the contract
        /// unless OperationContract is given a distinct Name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateCustomerInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateCustomerInfo(MaPrUpdateCustomerInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemBarcodeList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemBarcodeList(MaPrGetItemBarcodeListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSmPriceList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSmPriceList(MaPrGetItemSmPriceListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSalesDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSalesDetail(MaPrGetSalesDetailReq req);

        /// <summary>
        /// GetItemSupList and the second contract's GetItemSupListNew use unrelated request types.
        /// Renaming this route or its parameter req breaks existing callers, while renaming only
        /// the C# method changes the operation name but not the address.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSupList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSupList(MaPrGetItemSupListReq req);
    }
}
