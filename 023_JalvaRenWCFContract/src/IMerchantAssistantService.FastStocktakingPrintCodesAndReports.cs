/*
 * Extends the same WCF contract with POST endpoints whose request types are found through two
 * imported namespaces, ReqDTO and RCPDTO.ReqDTO. An unqualified type name resolves from whichever
 * namespace declares it, and if a type with the same name existed in both, these declarations
 * would fail to compile as ambiguous. Every method follows the contract's pattern: a literal path
 * equal to the method name, one req parameter read from a wrapped JSON body, and a raw Stream
 * reply.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System.IO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    public partial interface IMerchantAssistantService
    {
        /// <summary>
        /// GetTransferinInfo and ApproveTransferin are separate endpoints with separate request
        /// types. A client must call each path explicitly, because the contract itself enforces no
        /// order between them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTransferinInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTransferinInfo(MaPrGetTransferinInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveTransferin", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveTransferin(MaPrApproveTransferinReq req);

        /// <summary>
        /// The four Faststocktaking and FastStocktaking paths differ in letter case, and each
        /// template is matched as written. Keep client URLs exactly as these literals read.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFaststocktakingInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFaststocktakingInfo(MaPrGetFaststocktakingInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFaststocktakingList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFaststocktakingList(MaPrGetFaststocktakingListReq req);

        /// <summary>
        /// A body shaped {"req": {...}} is bound to MaPrInsertFastStocktakingReq. If req is absent,
        /// the parameter is null, so the implementation must handle it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFastStocktaking", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFastStocktaking(MaPrInsertFastStocktakingReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSupplierListQuery", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSupplierListQuery(MaPrGetSupplierListQueryReq req);

        /// <summary>
        /// InsertPrintCode, GetPrintCodeList and GetPrintCodeInfo each use a distinct request type,
        /// so changing one does not alter the bodies accepted by the others.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPrintCode", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPrintCode(MaPrInsertPrintCodeReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintCodeList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintCodeList(MaPrGetPrintCodeListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintCodeInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintCodeInfo(MaPrGetPrintCodeInfoReq req);

        /// <summary>
        /// ResponseFormat Json does not apply to a Stream result. Any JSON the client sees is
        /// produced by the implementation writing into the returned stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPosItemDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPosItemDetail(MaPrGetPosItemDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveFastStocktaking", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ApproveFastStocktaking(MaPrApproveFastStocktakingReq req);

        /// <summary>
        /// ReportItemspec, ReportIteminfo, ReportItemstockBranch and ReportItemstock each take
        /// their own request type, so their accepted bodies can change independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ReportItemspec", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ReportItemspec(MaPrReportItemspecReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPosVipDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPosVipDetail(MaPrGetPosVipDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ReportIteminfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ReportIteminfo(MaPrReportIteminfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ReportItemstockBranch", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ReportItemstockBranch(MaPrReportItemstockBranchReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ReportItemstock", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream ReportItemstock(MaPrReportItemstockReq req);

        /// <summary>
        /// The template equals the method name, including its trailing Re, so this path is distinct
        /// from any other sale-related endpoint and must remain unique across the whole contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPosSaleRe", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPosSaleRe(MaPrInsertPosSaleReReq req);

        /// <summary>
        /// With no template variables, the path alone selects the operation. Paging or filter
        /// values, if any, can only come from the wrapped body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemclsList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemclsList(MaPrGetItemclsListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemDetailPre", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemDetailPre(MaPrGetItemDetailPreReq req);

        /// <summary>
        /// SectorAndPwdReq is named without a namespace prefix, so it resolves through one of the
        /// two imported ReqDTO namespaces.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSectorAndPwd", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSectorAndPwd(SectorAndPwdReq req);

        /// <summary>
        /// GetPrintSetting and GetPayAccount also use unprefixed request types resolved through the
        /// imported namespaces. Moving either type to a namespace not imported here breaks
        /// compilation of this slice.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrintSetting", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPrintSetting(PrintSettingReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPayAccount", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPayAccount(PayAccountReq req);
    }
}
