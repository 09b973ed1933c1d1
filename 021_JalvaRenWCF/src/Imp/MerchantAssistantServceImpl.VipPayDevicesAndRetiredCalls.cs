/*
 * Exposes merchant-assistant service operations that each return a Stream, every one following the
 * same path. The request is first stamped with the branch number from GetBranchNoForDuplex and the
 * customer id from GetCustIdForDuplex, and a start time is recorded. The request then goes to a
 * CommonBLL.Instance method, and the result is passed to ResultWithLog along with the start time
 * and the calling method's name. Most operations first pass req.AccessToken to
 * ValidateAccessToken; when Success is false, the validation result goes to ResultWithLog in place
 * of the business call. GetVipPayDetail, UserOffline, ForceUserOffline, PdaRestfulConfig and
 * InsertPurchaseOrderForMP skip that check and go straight to CommonBLL.
 */
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace JalvaRen.WCF.Imp
{
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        #region 设备主页 会员卡支付 - /GetVipPayDetail

        /// <summary>
        /// 获取会员支付信息
        /// </summary>
        /// <returns></returns>
        public Stream GetVipPayDetail(MaPrGetVipPayDetailReq req)
        {
            // Overwrites any branch number the caller put in the request with the
            // GetBranchNoForDuplex value, so CommonBLL and the log see the same value. A null req
            // throws NullReferenceException here, before anything is timed or logged.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // Taken after stamping and just before the business call, so the start time handed to
            // ResultWithLog covers the whole MaPrGetVipPayDetail call.
            DateTime startTime = DateTime.Now;

            // MethodBase.GetCurrentMethod().Name evaluates to "GetVipPayDetail" here and becomes
            // the label ResultWithLog receives, so renaming the method changes what gets logged.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetVipPayDetail(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 扣费确认配置 会员卡支付 - /InsertVipCost

        /// <summary>
        /// 新增会员消费信息
        /// </summary>
        /// <returns></returns>
        public Stream InsertVipCost(MaPrInsertVipCostReq req)
        {
            // Stamping comes before the token check, so even a request that is rejected reaches
            // ResultWithLog with branch number and customer id filled in.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // Recorded before ValidateAccessToken, so the start time covers the token check as
            // well as MaPrInsertVipCost.
            DateTime startTime = DateTime.Now;

            // On failure, the ReturnModel<object> from ValidateAccessToken is itself the reply,
            // sent through the same ResultWithLog path a business result would take.
            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            // Only a Success of true lets the request reach MaPrInsertVipCost; on false the method
            // returns early and CommonBLL is never called.
            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            // Reached only after a successful token check; the label here resolves to
            // "InsertVipCost".
            return ResultWithLog(req, CommonBLL.Instance.MaPrInsertVipCost(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region PDA自动登出-系统日历-用户设置-账号管理 - /UserOffline

        /// <summary>
        /// Hands the stamped request to CommonBLL.Instance.UserOffline without any access-token
        /// check, unlike InsertVipCost.
        /// </summary>
        public Stream UserOffline(UserOfflineReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // Logged under the label "UserOffline", with timing from just after the request was
            // stamped.
            return ResultWithLog(req, CommonBLL.Instance.UserOffline(req),
                 startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 后台强制所有终端退出登陆 - /ForceUserOffline

        /// <summary>
        /// Follows the UserOffline shape exactly, without a token check; it differs only in the
        /// request type and in calling CommonBLL.Instance.ForceUserOffline.
        /// </summary>
        public Stream ForceUserOffline(ForceUserOfflineReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            return ResultWithLog(req, CommonBLL.Instance.ForceUserOffline(req),
                 startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 获取客户信息查询（会员卡核销） 会员卡列表支付


        /// <summary>
        /// 获取客户信息查询（会员卡核销） 会员卡列表支付
        /// </summary>
        /// <returns></returns>
        public Stream GetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            // The branch number and customer id are set before the token is checked, so the logged
            // request always carries them.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // Whether the query runs depends only on the Success flag returned here.
            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            // MaPrGetCustomerListQuery runs only for a request whose token passed
            // ValidateAccessToken.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetCustomerListQuery(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region PDA客户端下载及升级 - /PdaRestfulConfig

        /// <summary>
        /// No token check: after stamping and timing, the request goes directly to
        /// CommonBLL.Instance.PdaRestfulConfig.
        /// </summary>
        public Stream PdaRestfulConfig(PdaRestfulConfigReq req)
        {

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // Logged under "PdaRestfulConfig"; whatever CommonBLL returns is passed on unchanged
            // to ResultWithLog.
            return ResultWithLog(req, CommonBLL.Instance.PdaRestfulConfig(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 单据删除 - /SheetDelete


        /// <summary>
        /// 单据删除
        /// </summary>
        /// <returns></returns>
        public Stream SheetDelete(MaPrSheetDeleteReq req)
        {
            // Stamped values replace any the client sent, so the delete call works on the
            // GetBranchNoForDuplex and GetCustIdForDuplex values.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // A failed token check returns before MaPrSheetDelete, so no deletion is attempted for
            // a request that fails validation.
            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            // Reached only when validation.Success is true.
            return ResultWithLog(req, CommonBLL.Instance.MaPrSheetDelete(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 特价申请列表（门店） - /GetPriceadjustmentBranchList

        /// <summary>
        /// Same sequence as SheetDelete: stamp, start the timer, check the token, then call
        /// MaPrGetPriceadjustmentBranchList.
        /// </summary>
        public Stream GetPriceadjustmentBranchList(MaPrGetPriceadjustmentBranchListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // A failure is logged under "GetPriceadjustmentBranchList" with the validation result
            // in place of the list.
            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetPriceadjustmentBranchList(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 特价申请信息 - /GetPriceadjustmentInfo

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetPriceadjustmentInfo.
        /// </summary>
        public Stream GetPriceadjustmentInfo(MaPrGetPriceadjustmentInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            // The duration passed to ResultWithLog includes both the token check and this business
            // call.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetPriceadjustmentInfo(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 特价申请列表（商品） - /GetPriceadjustmentList

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetPriceadjustmentList.
        /// </summary>
        public Stream GetPriceadjustmentList(MaPrGetPriceadjustmentListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetPriceadjustmentList(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 新增特价申请表 - /InsertPriceadjustment

        /// <summary>
        /// Same token-checked sequence; MaPrInsertPriceadjustment is reached only after validation
        /// succeeds, so a bad token leads to no insert call.
        /// </summary>
        public Stream InsertPriceadjustment(MaPrInsertPriceadjustmentReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrInsertPriceadjustment(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 审核特价申请 - /ApprovePriceadjustment

        /// <summary>
        /// Same token-checked sequence, ending in MaPrApprovePriceadjustment.
        /// </summary>
        public Stream ApprovePriceadjustment(MaPrApprovePriceadjustmentReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                // The early return means approval is never requested from CommonBLL when the token
                // is rejected.
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrApprovePriceadjustment(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 审核补货配置表 - /ApprovePurchaseOrder


        /// <summary>
        /// Same token-checked sequence, ending in MaPrApprovePurchaseOrder.
        /// </summary>
        public Stream ApprovePurchaseOrder(MaPrApprovePurchaseOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrApprovePurchaseOrder(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 补货配置列表 - /GetPurchaseOrderList 

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetPurchaseOrderList.
        /// </summary>
        public Stream GetPurchaseOrderList(MaPrGetPurchaseOrderListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetPurchaseOrderList(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理  PDA/DIY新增补货配置表 - /InsertPurchaseOrder

        /// <summary>
        /// Takes the same MaPrInsertPurchaseOrderReq type as InsertPurchaseOrderForMP, but this
        /// path checks the token before calling MaPrInsertPurchaseOrder.
        /// </summary>
        public Stream InsertPurchaseOrder(MaPrInsertPurchaseOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrInsertPurchaseOrder(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 新增补货计划和形成补货单 MP独立界面使用的补货单形成 PDA/DIY新增补货单表 - /InsertPurchaseOrderForMP

        /// <summary>
        /// Shares MaPrInsertPurchaseOrderReq with InsertPurchaseOrder but has no access-token
        /// check. The stamped request goes straight to MaPrInsertPurchaseOrderForMP.
        /// </summary>
        public Stream InsertPurchaseOrderForMP(MaPrInsertPurchaseOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            // Logged under "InsertPurchaseOrderForMP", which keeps its entries apart from those of
            // InsertPurchaseOrder even though both use the same request type.
            return ResultWithLog(req, CommonBLL.Instance.MaPrInsertPurchaseOrderForMP(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 原始单列表 DeliveryReceiving - /GetDeliveryReceivingOrilist

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetDeliveryReceivingOrilist.
        /// </summary>
        public Stream GetDeliveryReceivingOrilist(MaPrGetDeliveryReceivingOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReceivingOrilist(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 括不退信息 DeliveryReceiving - /GetDeliveryReturnInfo

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetDeliveryReturnInfo.
        /// </summary>
        public Stream GetDeliveryReturnInfo(MaPrGetDeliveryReturnInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReturnInfo(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 退不退列表 DeliveryReceiving - /GetDeliveryReturnList

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetDeliveryReturnList.
        /// </summary>
        public Stream GetDeliveryReturnList(MaPrGetDeliveryReturnListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReturnList(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 退不退原始单列表 DeliveryReceiving - /GetDeliveryReturnOrilist

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetDeliveryReturnOrilist.
        /// </summary>
        public Stream GetDeliveryReturnOrilist(MaPrGetDeliveryReturnOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReturnOrilist(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 废弃 - 由Java网关处理 - 退不退受け取り情報 DeliveryReceiving - /GetDeliveryReturnReceivingInfo

        /// <summary>
        /// Same token-checked sequence, ending in MaPrGetDeliveryReturnReceivingInfo; both the
        /// failure path and the success path are logged under "GetDeliveryReturnReceivingInfo".
        /// </summary>
        public Stream GetDeliveryReturnReceivingInfo(MaPrGetDeliveryReturnReceivingInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime startTime = DateTime.Now;

            ReturnModel<object> validation = ValidateAccessToken(req.AccessToken);

            if (!validation.Success)
            {
                return ResultWithLog(req, validation, startTime,
                    MethodBase.GetCurrentMethod().Name);
            }

            // Reached only after validation succeeds; the CommonBLL result is passed to
            // ResultWithLog along with the original request and the start time.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetDeliveryReturnReceivingInfo(req),
                startTime, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

    }


}
