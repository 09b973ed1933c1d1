/*
 * Exposes payment, ticket, supplier, integral-pay and coupon endpoints as thin wrappers that each
 * return a Stream built by Result or ResultNoLog. Most methods first run ValidateAccessToken on
 * the request's AccessToken. If its StatusNo is neither the Success nor the AuthSucess code, they
 * return that validation result unchanged. Otherwise they delegate to a core singleton, a
 * data-layer factory or the HttpRequestZT client and wrap what comes back. The coupon methods turn
 * HttpRequestZT's tuple (success flag, payload, error text) into a ReturnModel, and the cashier
 * login posts its remote call on a background task and answers at once.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo;
using JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System.IO;
using System.Threading.Tasks;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
    /// <summary>
    /// 公共的Local业务逻辑
    /// </summary>
    public partial class CommonLoaclBLL : AccessTokenBaseBLL
    {
        /// <summary>
        /// 订单支付-创建唯一订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream PayOrder1(MaPrVipCostAndPayReq req)
        {
            // No access-token check is made here; the request goes straight to the core's
            // PayOrder1, and its ReturnModel is wrapped by Result.
            var r = MaPrInsertPosSaleReCore.Instance.PayOrder1(req);
            return Result(r);
        }

        /// <summary>
        /// 订单支付-多商家
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream PayOrder2(MaPrVipCostAndPayReq req)
        {
            // Same shape as PayOrder1 but routed to PayOrder2 of the same core singleton, again
            // with no token check before it.
            var r = MaPrInsertPosSaleReCore.Instance.PayOrder2(req);
            return Result(r);
        }

        /// <summary>
        /// 订单支付查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSaleTicketPay(GetSaleTicketPayReq req)
        {
            // The enum values are compared as numeric strings, so either of the two success codes
            // lets the call continue, and any other status is returned to the caller in place of
            // the query result.
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);

            var r = MaPrApproveSalesReturnCore.Instance.GetSaleTicketPay(req);
            return Result(r);
        }

        //订单票据查询
        public System.IO.Stream GetSaleTicketPayBill(GetSaleTicketPayBillReq req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            var r = MaPrApproveSalesReturnCore.Instance.GetSaleTicketPayBill(req);
            return Result(r);
        }

        //订单支付
        public System.IO.Stream InsertSaleTicketPay1(InsertSaleTicketPayReq req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            // InsertSaleTicketPay1 and InsertSaleTicketPay2 take the same request type and differ
            // only in which core method they call.
            var r = MaPrApproveSalesReturnCore.Instance.InsertSaleTicketPay1(req);
            return Result(r);
        }

        //订单支付
        public System.IO.Stream InsertSaleTicketPay2(InsertSaleTicketPayReq req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            var r = MaPrApproveSalesReturnCore.Instance.InsertSaleTicketPay2(req);
            return Result(r);
        }

        //新的采购单配送商
        public Stream GetItemSupListNew(GetItemSupListNewReq req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            var r = MaPrGetItemSupListCore.Instance.GetItemSupListNew(req);
            // Unlike the other endpoints here, the supplier list is wrapped with ResultNoLog
            // rather than Result.
            return ResultNoLog(r);
        }

        public Stream VipIntegralPay(MaPrVipIntegralPayReq req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            // AbsVipIntegralPayDI.Create picks the data-layer implementation from the request's
            // MELROVANCustId, so the customer id decides which implementation records the integral
            // payment.
            var r = AbsVipIntegralPayDI.Create(req.MELROVANCustId).InsertVipIntegralPay(req);
            return Result(r);
        }
        #region 中台

        ///// <summary>
        ///// 订单预结算
        ///// </summary>
        ///// <param name="req.userId">会员卡号</param>
        ///// <param name="req.goodsItems">商品列表</param>
        ///// <param name="req.branchNo">店号</param>
        ///// <param name="req.cashierNo">员工码</param>
        ///// <returns></returns>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);
            var r = new ReturnModel<ConsumeCouponResponse>();
            // Item1 of the returned tuple is the success flag, Item2 is the response payload and
            // Item3 is the error text used on failure.
            var result = HttpRequestZT.CreateInstance().PreConsumeCoupon(req.userId, req.goodsItems, req.branchNo, req.cashierNo);
            if (result.Item1)
            {
                r.SuccessResult2(result.Item2).SuccessResult6(1);
            }
            else
            {
                // On failure the result carries the SQLServerStoreLogicError code with the remote
                // error text. CommonResult2 gets r.Data, or an empty ConsumeCouponResponse when
                // that is null, so a non-null response object is supplied.
                r.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                    .CommonResult2(r.Data ?? new ConsumeCouponResponse())
                    .CommonResult3(result.Item3)
                    .CommonResult4("DWT", nameof(CyraViaPreConsumeCoupon))
                    .CommonResult5("");
            }
            return Result(r);
        }

        ///// <summary>
        ///// 取消订单预结算
        ///// </summary>
        ///// <param name="req.thirdOrderId">客户订单号</param>
        ///// <param name="req.userId">会员卡号</param>
        ///// <param name="req.coupons"></param>
        ///// <param name="req.branchNo">店号</param>
        ///// <param name="req.cashierNo">员工码</param>
        ///// <returns></returns>
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            var accessTokenValid = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (accessTokenValid.StatusNo != ((int)ReturnEnum.Success).ToString()
                && accessTokenValid.StatusNo != ((int)ReturnEnum.AuthSucess).ToString())
                return Result(accessTokenValid);

            var r = new ReturnModel<ConsumeCouponResponse>();
            // A null or empty coupon list is rejected locally with a message saying the user has
            // no coupons, and HttpRequestZT is not called at all.
            if (req.coupons == null || req.coupons.Count == 0)
            {
                r.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                   .CommonResult2(r.Data ?? new ConsumeCouponResponse())
                   .CommonResult3("用户无优惠券！")
                   .CommonResult4("DWT", nameof(CyraViaCancelPreConsumeCoupon))
                   .CommonResult5("");
            }
            else
            {
                // Reached only with at least one coupon; success and failure are mapped the same
                // way as in CyraViaPreConsumeCoupon.
                var result = HttpRequestZT.CreateInstance().CyraViaCancelPreConsumeCoupon(req.thirdOrderId, req.userId, req.coupons, req.branchNo, req.cashierNo);
                if (result.Item1)
                {
                    r.SuccessResult2(result.Item2).SuccessResult6(1);
                }
                else
                {
                    r.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                        .CommonResult2(r.Data ?? new ConsumeCouponResponse())
                        .CommonResult3(result.Item3)
                        .CommonResult4("DWT", nameof(CyraViaCancelPreConsumeCoupon))
                        .CommonResult5("");
                }
            }
            return Result(r);
        }

        // /// <summary>
        // /// 门店登陆
        // /// </summary>
        // /// <param name="req.cashierNo">员工编码</param>
        // /// <param name="req.cashierName">员工姓名</param>
        // /// <param name="req.branchNo">店号</param>
        // /// <param name="req.branchName">门店名称</param>
        // /// <returns></returns>
        public Stream CyraViaCashierLogin(CashierRegisterZT req)
        {
            // The remote login is attempted only when HttpRequestZT.IsCyraVia() is true; otherwise
            // nothing is sent.
            if (HttpRequestZT.IsCyraVia())
            {
                // The task is started and never awaited. The caller does not wait for the remote
                // login, and this method never sees an exception thrown inside the task.
                Task.Factory.StartNew(() =>
                {
                    HttpRequestZT.CreateInstance().CyraViaCashierLogin(req.cashierNo, req.cashierName, req.branchNo, req.branchName);
                });
            }
            // The reply is success with the text 成功 every time, whatever the background login does
            // and even when it was skipped.
            var r = new ReturnModel<string>();
            r.SuccessResult2("成功").SuccessResult6(1);
            return Result(r);
        }
        #endregion
    }
}
