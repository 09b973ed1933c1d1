/*
 * Each method here is a thin WCF endpoint that takes a typed request, runs one business call, and
 * returns a Stream built by ResultWithLog. Every method follows the same path. It overwrites the
 * request's MELROVANBranchNo and MELROVANCustId with the values from GetBranchNoForDuplex and
 * GetCustIdForDuplex, and notes DateTime.Now. It then passes the request, a ReturnModel result,
 * that time and its own method name to ResultWithLog. Most methods first check req.AccessToken
 * with ValidateAccessToken and, on failure, log and return that result without reaching
 * CommonBLL.Instance. InsertFastStocktaking, InsertPosSaleRe, GetSectorAndPwd, GetPrintSetting and
 * GetPayAccount go straight to the business call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using JalvaRen.WCF.Contract;
using System.Reflection;
using System.ServiceModel.Activation;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System.IO;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Common.Component;

namespace JalvaRen.WCF.Imp
{
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        /// <summary>
        /// Returns the business layer's list of MaPrGetTransferinInfoResp, passed through
        /// ResultWithLog. The methods below repeat the same sequence of stamping, timing,
        /// validating and delegating line for line, so any change to that sequence has to be made
        /// in each one.
        /// </summary>
        public Stream GetTransferinInfo(MaPrGetTransferinInfoReq req)
        {
            // Both fields are assigned before validation, so a rejected request is still logged
            // with these server-side values. Anything the client sent in these two fields is
            // overwritten here.
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            // Captured before the token check, so the time handed to ResultWithLog comes before
            // both validation and the business call.
            DateTime exeFromTime = DateTime.Now;
            // The token is read from the request body rather than from a header.
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            // The generic result type is object on this path because respValidate is a
            // ReturnModel<object>. The business layer is not called when validation fails.
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetTransferinInfoReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            // MethodBase.GetCurrentMethod().Name uses reflection to yield "GetTransferinInfo"
            // here, so the logged label follows the method if it is renamed. The request passed to
            // the business call is the same instance that was just stamped.
            return ResultWithLog<MaPrGetTransferinInfoReq, List<MaPrGetTransferinInfoResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetTransferinInfo(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Same flow as GetTransferinInfo, but the successful result is a plain string rather than
        /// a list of records.
        /// </summary>
        public Stream ApproveTransferin(MaPrApproveTransferinReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrApproveTransferinReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            // The string result from MaPrApproveTransferin is logged and returned as-is. Its
            // content is decided entirely in the business layer.
            return ResultWithLog<MaPrApproveTransferinReq, string>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrApproveTransferin(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated lookup that returns a list of MaPrGetFaststocktakingInfoResp from the business
        /// layer.
        /// </summary>
        public Stream GetFaststocktakingInfo(MaPrGetFaststocktakingInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetFaststocktakingInfoReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetFaststocktakingInfoReq, List<MaPrGetFaststocktakingInfoResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetFaststocktakingInfo(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated list query, shaped the same way as GetFaststocktakingInfo but with its own
        /// request and response types.
        /// </summary>
        public Stream GetFaststocktakingList(MaPrGetFaststocktakingListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetFaststocktakingListReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetFaststocktakingListReq, List<MaPrGetFaststocktakingListResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetFaststocktakingList(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// This method has no ValidateAccessToken step. The request goes to
        /// MaPrInsertFastStocktaking as soon as it is stamped and timed.
        /// </summary>
        public Stream InsertFastStocktaking(MaPrInsertFastStocktakingReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            // The response type is a single MaPrInsertFastStocktakingResp, not a list. Whatever
            // success or failure the business call reports is what ResultWithLog receives.
            return ResultWithLog<MaPrInsertFastStocktakingReq, MaPrInsertFastStocktakingResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrInsertFastStocktaking(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated query that returns a list of MaPrGetSupplierListQueryResp.
        /// </summary>
        public Stream GetSupplierListQuery(MaPrGetSupplierListQueryReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetSupplierListQueryReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetSupplierListQueryReq, List<MaPrGetSupplierListQueryResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetSupplierListQuery(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated insert whose successful result is a single MaPrInsertPrintCodeResp.
        /// </summary>
        public Stream InsertPrintCode(MaPrInsertPrintCodeReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrInsertPrintCodeReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrInsertPrintCodeReq, MaPrInsertPrintCodeResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrInsertPrintCode(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Validated list query that returns a list of MaPrGetPrintCodeListResp.
        /// </summary>
        public Stream GetPrintCodeList(MaPrGetPrintCodeListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetPrintCodeListReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetPrintCodeListReq, List<MaPrGetPrintCodeListResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetPrintCodeList(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated detail query. Even though it fetches info for a print code, the business layer
        /// returns a list of MaPrGetPrintCodeInfoResp.
        /// </summary>
        public Stream GetPrintCodeInfo(MaPrGetPrintCodeInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetPrintCodeInfoReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetPrintCodeInfoReq, List<MaPrGetPrintCodeInfoResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetPrintCodeInfo(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated lookup whose successful result is a single MaPrGetPosItemDetailResp object
        /// rather than a list.
        /// </summary>
        public Stream GetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetPosItemDetailReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetPosItemDetailReq, MaPrGetPosItemDetailResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetPosItemDetail(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Follows the same validate-then-approve shape as ApproveTransferin, with a string result
        /// from MaPrApproveFastStocktaking.
        /// </summary>
        public Stream ApproveFastStocktaking(MaPrApproveFastStocktakingReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrApproveFastStocktakingReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrApproveFastStocktakingReq, string>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrApproveFastStocktaking(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated report that returns a list of MaPrReportItemspecResp.
        /// </summary>
        public Stream ReportItemspec(MaPrReportItemspecReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrReportItemspecReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrReportItemspecReq, List<MaPrReportItemspecResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrReportItemspec(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Validated lookup whose successful result is a single MaPrGetPosVipDetailResp.
        /// </summary>
        public Stream GetPosVipDetail(MaPrGetPosVipDetailReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetPosVipDetailReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetPosVipDetailReq, MaPrGetPosVipDetailResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetPosVipDetail(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// Validated report whose result type is a System.Data.DataTable rather than a typed
        /// response class.
        /// </summary>
        public Stream ReportIteminfo(MaPrReportIteminfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrReportIteminfoReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);

            // ResultWithLog is instantiated with DataTable, so the columns of the output come from
            // whatever table MaPrReportIteminfo builds, not from a declared DTO.
            return ResultWithLog<MaPrReportIteminfoReq, DataTable>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrReportIteminfo(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Validated report that returns a list of MaPrReportItemstockBranchResp.
        /// </summary>
        public Stream ReportItemstockBranch(MaPrReportItemstockBranchReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrReportItemstockBranchReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrReportItemstockBranchReq, List<MaPrReportItemstockBranchResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrReportItemstockBranch(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// Validated report that returns a list of MaPrReportItemstockResp, with its own request
        /// type separate from the branch variant above.
        /// </summary>
        public Stream ReportItemstock(MaPrReportItemstockReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrReportItemstockReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrReportItemstockReq, List<MaPrReportItemstockResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrReportItemstock(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// This method has no ValidateAccessToken step. After stamping and timing, it goes directly
        /// to MaPrInsertPosSaleRe.
        /// </summary>
        public Stream InsertPosSaleRe(MaPrInsertPosSaleReReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now; 
            // CommonBLL is written unqualified here, unlike most calls above. The result type is a
            // single MaPrInsertPosSaleReResp.
            return ResultWithLog<MaPrInsertPosSaleReReq, MaPrInsertPosSaleReResp>(req, CommonBLL.Instance.MaPrInsertPosSaleRe(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated query that returns a list of MaPrGetItemclsListResp.
        /// </summary>
        public Stream GetItemclsList(MaPrGetItemclsListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetItemclsListReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetItemclsListReq, List<MaPrGetItemclsListResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetItemclsList(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Validated query that returns a list of MaPrGetItemDetailPreResp.
        /// </summary>
        public Stream GetItemDetailPre(MaPrGetItemDetailPreReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            ReturnModel<object> respValidate = ValidateAccessToken(req.AccessToken);
            if (!respValidate.Success)
                return ResultWithLog<MaPrGetItemDetailPreReq, object>(req, respValidate, exeFromTime, MethodBase.GetCurrentMethod().Name);
            return ResultWithLog<MaPrGetItemDetailPreReq, List<MaPrGetItemDetailPreResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetItemDetailPre(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取班组信息及权限密码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSectorAndPwd(SectorAndPwdReq req)
        {
            // The request is stamped and timed without a ValidateAccessToken call, so the business
            // call below runs for every request that reaches here.
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            // The successful result is a single SectorAndPwdResp. The method name logged is
            // "GetSectorAndPwd".
            return ResultWithLog<SectorAndPwdReq, SectorAndPwdResp>(req, CommonBLL.Instance.GetSectorAndPwd(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取小票打印设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSetting(PrintSettingReq req)
        {
            // Like GetSectorAndPwd, this method stamps and times the request and then calls the
            // business layer with no token check.
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            // The successful result is a single PrintSettingResp returned by
            // CommonBLL.Instance.GetPrintSetting.
            return ResultWithLog<PrintSettingReq, PrintSettingResp>(req, CommonBLL.Instance.GetPrintSetting(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取付款方式
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccount(PayAccountReq req)
        {
            // Stamped and timed like the other methods, then delegated without a
            // ValidateAccessToken call.
            req.MELROVANBranchNo = GetBranchNoForDuplex(); req.MELROVANCustId = GetCustIdForDuplex();
            DateTime exeFromTime = DateTime.Now;
            // The response type PayAccountSetPostDataResp does not mirror the request's name as
            // the other pairs do, so the generic argument has to be kept in step with whatever
            // GetPayAccount returns.
            return ResultWithLog<PayAccountReq, PayAccountSetPostDataResp>(req, CommonBLL.Instance.GetPayAccount(req), exeFromTime, MethodBase.GetCurrentMethod().Name);
        }
    }
}
