/*
 * Serves the merchant-assistant endpoints for delivery returns, order sharing, attachments, print
 * data, shopping carts, grant state and VIP retail orders, each returning a Stream built by
 * ResultWithLog. Every method first overwrites the request's branch number and customer id with
 * values from GetBranchNoForDuplex and GetCustIdForDuplex, then records a start time. Most methods
 * then call ValidateAccessToken and return early on failure. The attachment methods and
 * CheckGrantState skip that check. The remaining work is delegated to the shared
 * CommonBLL.Instance, and its ReturnModel result is passed, with the request, start time and
 * method name, to ResultWithLog.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using JalvaRen.Middleware.REST.Util;
using System.Configuration;
using System.Reflection;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.WCF.Imp
{
    /// <summary>
    /// H5版商家助手后台服务的实现类
    /// </summary>
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase,IMerchantAssistantService
    {
        #region 复制语句的次数限制
        /// <summary>
        /// Reads the limit from the MiddlewareApiQueryCount app setting. A missing key becomes the
        /// string "15000", and StrToInt is also given 15000 as its fallback. Being static, it is
        /// read once per AppDomain, so a config change takes effect only after a restart.
        /// </summary>
        private static int MiddlewareApiQueryCount = JalvaRen.Middleware.Common.Component.Common.Imp.StringFormatImp.StrToInt((ConfigurationManager.AppSettings["MiddlewareApiQueryCount"] ?? "15000"), 15000);//防止SQL语句过多，导致复制过程极其缓慢，甚至其他用户无法登录
        #endregion


        #region 退货单列表

        /// <summary>
        /// 获取退货单列表
        /// </summary>
        ///<param name="req"></param>
        ///<returns></returns>
        public System.IO.Stream GetDeliveryReturnReceivingList(MaPrGetDeliveryReturnReceivingListReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // The branch number and customer id come from the server side, so any values the
            // client put in the request are replaced before the token check and before logging.
            // Even a rejected request is therefore logged with them.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            // The start time is captured before validation and handed to ResultWithLog on both the
            // failure and the success path.
            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            // The token check comes after the server-side ids are filled in. It decides between
            // the early return below and the business call.
            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                // On failure the data type argument is object because returnModel carries no
                // payload. MethodBase.GetCurrentMethod().Name supplies the name of this method for
                // the log entry.
                return ResultWithLog<MaPrGetDeliveryReturnReceivingListReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // The business result is passed directly as the ReturnModel argument. The second type
            // argument must match the element type that MaPrGetDeliveryReturnReceivingList
            // returns.
            return ResultWithLog<MaPrGetDeliveryReturnReceivingListReq, List<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrGetDeliveryReturnReceivingListResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetDeliveryReturnReceivingList(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 新增退货单
        /// </summary>
        ///<param name="req"></param>
        ///<returns></returns>
        public System.IO.Stream InsertDeliveryReturnReceiving(MaPrInsertDeliveryReturnReceivingReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrInsertDeliveryReturnReceivingReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // This reached only with a valid token. The insert result is typed as
            // MaPrInsertDeliveryReturnReceivingResp for serialization.
            return ResultWithLog<MaPrInsertDeliveryReturnReceivingReq, JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertDeliveryReturnReceivingResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrInsertDeliveryReturnReceiving(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 送退货单审批
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream ApproveDeliveryReturn(MaPrApproveDeliveryReturnReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrApproveDeliveryReturnReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // The send-side approval produces a string payload, so ResultWithLog is closed over
            // string here.
            return ResultWithLog<MaPrApproveDeliveryReturnReq, string>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrApproveDeliveryReturn(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 收退货单审批
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream ApproveDeliveryReturnReceiving(MaPrApproveDeliveryReturnReceivingReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrApproveDeliveryReturnReceivingReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // The receive-side approval mirrors ApproveDeliveryReturn but calls
            // MaPrApproveDeliveryReturnReceiving. It also returns a string payload.
            return ResultWithLog<MaPrApproveDeliveryReturnReceivingReq, string>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrApproveDeliveryReturnReceiving(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        #endregion
        #region 订单分享相关方法

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetOrderDetail(OrderShareReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // Shared-order requests get the same server-side branch and customer id as every other
            // endpoint.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion
            DateTime dt = System.DateTime.Now;
            // Decides whether the link-age check runs. The check runs when a Timestamp was sent,
            // or when today's date, formatted yyyy-MM-dd, sorts after the fixed date string. That
            // format compares in calendar order. Before that date, a request without a Timestamp
            // skips the check entirely.
            if (!string.IsNullOrEmpty(req.Timestamp) || String.Compare(System.DateTime.Now.ToString("yyyy-MM-dd"), "2021-01-01") > 0)
            {
                // Fails when no Timestamp is present. It also fails when now minus the Timestamp
                // reaches 30L*24*60*60*1000 = 2,592,000,000. The Timestamp is Base64, decoded as
                // UTF-8 and then parsed as Int64. Example: now 5,000,000,000 minus decoded
                // 2,000,000,000 gives 3,000,000,000, which is expired. With a decoded
                // 3,000,000,000 the gap is 2,000,000,000, which continues to the token check.
                if (string.IsNullOrEmpty(req.Timestamp) || JalvaRen.Middleware.Common.Component.Common.Imp.DateTimeHelper.ConvertDateTimeToLong(DateTime.Now)
                    - Convert.ToInt64(JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper2.DeBase64String(req.Timestamp, "utf-8")) >= 30L * 24 * 60 * 60 * 1000)
                {
                    // Builds a failure with code "-10" and message 会话过期 from a fresh ReturnModel.
                    // Because this runs before ValidateAccessToken, an expired link gets this code
                    // even when the token is also invalid.
                    ReturnModel<object> result = JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail<object>(new JalvaRen.Middleware.REST.Util.ReturnModel<object>(), (-10).ToString(), "会话过期", null);
                    // The literal name matches what MethodBase.GetCurrentMethod().Name would give,
                    // so log entries for both exits of this method agree.
                    return ResultWithLog<OrderShareReq, object>(req, result, dt, "GetOrderDetail");
                }
            }

            #region 验证登录令牌是否在有效期内或者合法

            // Token validation happens only after the link-age check has passed or been skipped.
            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<OrderShareReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // Order detail comes back as a DataSet, so the serialized payload mirrors its tables.
            return ResultWithLog<OrderShareReq, System.Data.DataSet>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetOrderDetail(req), dt, MethodBase.GetCurrentMethod().Name);
        }
        #endregion

        #region 附件管理模块相关方法

        /// <summary>
        /// 获取附件管理列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetAttachmentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // The attachment endpoints still fill in the server-side ids, because the business
            // layer may scope attachments by them. None of the four attachment methods calls
            // ValidateAccessToken.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 无需验证登录令牌

            #endregion

            // Returns a list of attachment models from GetAttachmentList without any token gate.
            return ResultWithLog<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, List<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetAttachmentList(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 附件管理-获取某一天的附件详情
        /// </summary> 
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetAttachmentDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 无需验证登录令牌

            #endregion

            // Returns a single attachment model for the day requested in AttachmentReq.
            return ResultWithLog<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq,
                JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>(req,
                JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetAttachmentDetail(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 删除今天的附件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream DeleteAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 无需验证登录令牌

            #endregion

            // The deletion outcome is a bool payload wrapped by ResultWithLog.
            return ResultWithLog<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, bool>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.DeleteAttachment(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 新增或者更新附件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream EditAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 无需验证登录令牌

            #endregion

            // Add-or-update returns an int payload from EditAttachment.
            return ResultWithLog<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, int>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.EditAttachment(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 穿透查看逻辑实现

        /// <summary>
        /// 获取穿透查看印数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemPrintData(MaPrItemPrintReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // Print-data endpoints follow the token-checked pattern.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrItemPrintReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // The print data is a DataTable, so its columns depend on what GetItemPrintData
            // selects.
            return ResultWithLog<MaPrItemPrintReq, System.Data.DataTable>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemPrintData(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Returns the column descriptions for print data as a list of MaPrItemPrintResp. This
        /// follows the same id-fill and token-check order as GetItemPrintData.
        /// </summary>
        public System.IO.Stream GetItemPrintColumn(ItemPrintColumnReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<ItemPrintColumnReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // Column metadata is typed as a list rather than a DataTable, unlike GetItemPrintData.
            return ResultWithLog<ItemPrintColumnReq, List<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrItemPrintResp>>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemPrintColumn(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取购物车列表数据--商家助手
        /// </summary>
        ///<param name="req"></param>
        ///<returns></returns>
        public System.IO.Stream GetShoppingCartList(ShoppingCartReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<ShoppingCartReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // Shopping cart rows are returned as a DataTable from GetShoppingCartList.
            return ResultWithLog<ShoppingCartReq, System.Data.DataTable>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetShoppingCartList(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region 授权状态检查
        /// <summary>
        /// 授权状态检查，由于授权中心提供CheckGrantState获取授权状态需进入连接，故增加此接口提供获取授权状态
        /// </summary>
        ///<param name="req"></param>
        ///<returns></returns>
        public System.IO.Stream CheckGrantState(AccessTokenReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // No access token check follows here. Only the server-side ids are set before the
            // grant state is fetched.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;
            // The CheckGrantState result is cast to ReturnModel<object>. If the business layer
            // returns any other type, the cast throws InvalidCastException before ResultWithLog
            // runs.
            return ResultWithLog<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AccessTokenReq, object>(req, (ReturnModel<object>)JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.CheckGrantState(req), dt, MethodBase.GetCurrentMethod().Name);
        }
        #endregion


        #region VIP零售开单

        /// <summary>
        /// VIP零售单成本和付款校验
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream InserOrderAndCost(MaPrVipCostAndPayReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            // The VIP retail order endpoints also take the server-side ids and then require a
            // valid token.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrVipCostAndPayReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // Order insertion with cost and payment checks yields a MaPrInsertPosSaleReResp
            // payload.
            return ResultWithLog<MaPrVipCostAndPayReq, JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InserOrderAndCost(req), dt, MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// 积分支付
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream VipIntegralPay(MaPrVipIntegralPayReq req)
        {
            #region 通过服务端获取XWZXBranchNo

            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            #endregion

            DateTime dt = System.DateTime.Now;

            #region 验证登录令牌是否在有效期内或者合法

            ReturnModel<object> returnModel =
                    this.ValidateAccessToken(req.AccessToken);
            //验证登录令牌是否失效
            if (!returnModel.Success)
            {
                return ResultWithLog<MaPrVipIntegralPayReq, object>(req, returnModel, dt, MethodBase.GetCurrentMethod().Name);
            }

            #endregion

            // Integral payment returns a string payload from VipIntegralPay. It only runs after
            // the token check above succeeds.
            return ResultWithLog<MaPrVipIntegralPayReq, string>(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.VipIntegralPay(req), dt, MethodBase.GetCurrentMethod().Name);
        }

        #endregion
    }
}
