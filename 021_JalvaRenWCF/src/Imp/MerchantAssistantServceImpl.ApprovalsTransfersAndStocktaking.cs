/*
 * Each public method here is a service endpoint for receiving notes, deliveries, transfers, price
 * lists and stocktaking, and all of them follow one sequence. The request is stamped with a branch
 * number and customer id from GetBranchNoForDuplex and GetCustIdForDuplex, a start time is taken,
 * and the access token is checked. The request then goes to the matching CommonBLL.Instance
 * method. The failed-token path and the success path both end in ResultWithLog with the request, a
 * result, the start time and the method name read by reflection, so each endpoint returns its
 * Stream through that one helper. The two price-list queries also replace a QueryCount of zero
 * with MiddlewareApiQueryCount before the token check.
 */
using System;
using System.ServiceModel;
using System.Reflection;
using System.IO;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Common.Component;
using System.Collections.Generic;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Business.MerchantAssistant;

namespace JalvaRen.WCF.Imp
{
    #region 商户助手接口

    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        /// <summary>
        /// 入库单审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveReceivingNote(MaPrApproveReceivingNoteReq req)
        {
            // The branch number and customer id are written onto the request before the token
            // check, so they are already set when ResultWithLog receives the request, even on the
            // failure path; any values the caller sent in these two fields are overwritten.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // Taken before validation, so the interval measured from this time includes the token
            // check as well as the business call.
            DateTime beginTime = DateTime.Now;
            // Success is the only property read here; on failure the whole ReturnModel is handed
            // back, so the caller gets the validation result in place of business data.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                // MethodBase.GetCurrentMethod().Name gives this method's own name, here
                // "ApproveReceivingNote", so ResultWithLog is told which endpoint ran without a
                // hard-coded string.
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The business call runs only once the token has passed, and its result goes to
            // ResultWithLog with the same start time and method name as the failure path.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveReceivingNote(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 入库退货单审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveReceivingReturn(MaPrApproveReceivingReturnReq req)
        {
            // Same stamping as ApproveReceivingNote: the branch and customer fields are filled
            // before the token is examined.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // A failed token stops the method before CommonBLL is touched, so no receiving-return
            // approval is attempted.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Only the CommonBLL method differs from ApproveReceivingNote; the request object,
            // stamped above, is passed through as is.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveReceivingReturn(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 出库单审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveDelivery(MaPrApproveDeliveryReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Delivery approval uses the same token gate; the returned model decides between the
            // two ResultWithLog calls below.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The result of MaPrApproveDelivery is passed with inferred generic arguments, as in
            // the other approval endpoints.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveDelivery(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取单据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDeliveryOrilist(MaPrGetDeliveryOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Token check for the source-document lookup; nothing is queried until it succeeds.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // MaPrGetDeliveryOrilist receives the request with the server-side branch and customer
            // values already set.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryOrilist(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取出入库单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDeliveryReceivingInfo(MaPrGetDeliveryReceivingInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // The failure path here returns the ReturnModel<object> from validation, while the
            // success path below hands over a typed list.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }

            // The type arguments are written out, naming the request type and
            // List<MaPrGetDeliveryReceivingInfoResp>, where the failure call above leaves them to
            // inference from a ReturnModel<object>.
            return ResultWithLog<MaPrGetDeliveryReceivingInfoReq, List<MaPrGetDeliveryReceivingInfoResp>>(req, CommonBLL.Instance.MaPrGetDeliveryReceivingInfo(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取出入库单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDeliveryReceivingList(MaPrGetDeliveryReceivingListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // The list query shares the token gate; paging or filter fields, if any, travel
            // untouched inside req.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Unlike the info query, this call leaves the generic arguments of ResultWithLog to be
            // inferred from the CommonBLL return type.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReceivingList(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 出/入库单审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveDeliveryReceiving(MaPrApproveDeliveryReceivingReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Combined delivery/receiving approval is guarded by the same token check as the
            // separate approval endpoints.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The combined approval result is logged and returned under the name
            // "ApproveDeliveryReceiving".
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveDeliveryReceiving(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 提交出入库单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertDeliveryReceiving(MaPrInsertDeliveryReceivingReq req)
        {
            // For submissions the stamped branch and customer id become part of the data given to
            // MaPrInsertDeliveryReceiving, not just of the log entry.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime beginTime = DateTime.Now;
            // The token is checked after stamping, so a rejected submission still carries the
            // server-side branch and customer values when logged.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // A single MaPrInsertDeliveryReceivingResp, not a list, is named as the result type
            // for this submission.
            return ResultWithLog<MaPrInsertDeliveryReceivingReq, MaPrInsertDeliveryReceivingResp>(req, CommonBLL.Instance.MaPrInsertDeliveryReceiving(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取盘点信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCheckInit(MaPrGetCheckInitReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Stocktaking initialisation is reached only with a valid token.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The explicit type arguments name a list of MaPrGetCheckInitResp rows as the result
            // type passed to ResultWithLog.
            return ResultWithLog<MaPrGetCheckInitReq, List<MaPrGetCheckInitResp>>(req, CommonBLL.Instance.MaPrGetCheckInit(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 获取配货单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferoutInfo(MaPrGetTransferoutInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // The transfer-out info lookup follows the same validate-then-delegate order as the
            // receiving endpoints.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // A list of MaPrGetTransferoutInfoResp rows is named explicitly as the result type.
            return ResultWithLog<MaPrGetTransferoutInfoReq, List<MaPrGetTransferoutInfoResp>>(req, CommonBLL.Instance.MaPrGetTransferoutInfo(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取配货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferoutList(MaPrGetTransferoutListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The transfer-out list result is passed with inferred generic arguments.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetTransferoutList(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 获取配送单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferoutOrilist(MaPrGetTransferoutOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Source documents for transfers come from MaPrGetTransferoutOrilist once the token is
            // accepted.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetTransferoutOrilist(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 审核配出单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveTransferout(MaPrApproveTransferoutReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Approval of an outgoing transfer is blocked here when the token is invalid; the
            // validation model is returned instead.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The approval result from MaPrApproveTransferout is returned through the same logging
            // helper.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveTransferout(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取商品供价信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDeliveryspecPrice(MaPrGetDeliveryspecPriceReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Supply-price rows are returned as a list of MaPrGetDeliveryspecPriceResp.
            return ResultWithLog<MaPrGetDeliveryspecPriceReq, List<MaPrGetDeliveryspecPriceResp>>(req, CommonBLL.Instance.MaPrGetDeliveryspecPrice(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 获取供价供市日期
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemdeliveryclasspriceList(MaPrGetItemdeliveryclasspriceListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // A QueryCount of zero is taken as unset: a request with 0 gets
            // MiddlewareApiQueryCount, while any other value, negative ones included, passes
            // through unchanged. This runs before the token check, so even a rejected request
            // reaches ResultWithLog with the defaulted count.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            DateTime beginTime = DateTime.Now;
            // Validation comes after the QueryCount default, so the order of these two steps
            // affects only what the request holds on the failure path.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The defaulted QueryCount travels inside req to MaPrGetItemdeliveryclasspriceList.
            return ResultWithLog<MaPrGetItemdeliveryclasspriceListReq, List<MaPrGetItemdeliveryclasspriceListResp>>(req, CommonBLL.Instance.MaPrGetItemdeliveryclasspriceList(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取商品折扣价信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemdeliverypriceList(MaPrGetItemdeliverypriceListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // Same zero-means-default rule as GetItemdeliveryclasspriceList; for example,
            // QueryCount 50 stays 50 and 0 becomes MiddlewareApiQueryCount.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            DateTime beginTime = DateTime.Now;
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Discount-price rows are returned as a list of MaPrGetItemdeliverypriceListResp.
            return ResultWithLog<MaPrGetItemdeliverypriceListReq, List<MaPrGetItemdeliverypriceListResp>>(req, CommonBLL.Instance.MaPrGetItemdeliverypriceList(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 提交盘点明细信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertStocktaking(MaPrInsertStocktakingReq req)
        {
            // Stocktaking detail submissions get the server-side branch and customer id, like the
            // other insert endpoints.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime beginTime = DateTime.Now;
            // No stocktaking data is submitted unless this check succeeds.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // A single MaPrInsertStocktakingResp is named as the result type of the submission.
            return ResultWithLog<MaPrInsertStocktakingReq, MaPrInsertStocktakingResp>(req, CommonBLL.Instance.MaPrInsertStocktaking(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取盘点单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetStocktakingInfo(MaPrGetStocktakingInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // Stocktaking document details are read only for a valid token.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The detail result is named as a list of MaPrGetStocktakingInfoResp.
            return ResultWithLog<MaPrGetStocktakingInfoReq, List<MaPrGetStocktakingInfoResp>>(req, CommonBLL.Instance.MaPrGetStocktakingInfo(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 获取盘点单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetStocktakingList(MaPrGetStocktakingListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // The stocktaking list query uses the same token gate and start time as every other
            // endpoint here.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Rows come back as a list of MaPrGetStocktakingListResp.
            return ResultWithLog<MaPrGetStocktakingListReq, List<MaPrGetStocktakingListResp>>(req, CommonBLL.Instance.MaPrGetStocktakingList(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }

        /// <summary>
        /// 提交配货收货信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertTransferIn(MaPrInsertTransferInReq req)
        {
            // Transfer-receipt submissions are stamped with branch and customer before validation,
            // as in InsertDeliveryReceiving.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime beginTime = DateTime.Now;
            // A rejected token returns the validation model without calling MaPrInsertTransferIn.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // The submission result is named as a single MaPrInsertTransferInResp.
            return ResultWithLog<MaPrInsertTransferInReq, MaPrInsertTransferInResp>(req, CommonBLL.Instance.MaPrInsertTransferIn(req), beginTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取配货收货列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferinList(MaPrGetTransferinListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime beginTime = DateTime.Now;
            // The transfer-receipt list is queried only after the token passes.
            ReturnModel<object> model = ValidateAccessToken(req.AccessToken);
            if (!model.Success)
            {
                return ResultWithLog(req, model, beginTime, MethodBase.GetCurrentMethod().Name);
            }
            // Results are named as a list of MaPrGetTransferinListResp and logged under
            // "GetTransferinList".
            return ResultWithLog<MaPrGetTransferinListReq, List<MaPrGetTransferinListResp>>(req, CommonBLL.Instance.MaPrGetTransferinList(req), beginTime, MethodBase.GetCurrentMethod().Name); ;
        }
    }

    #endregion
}
