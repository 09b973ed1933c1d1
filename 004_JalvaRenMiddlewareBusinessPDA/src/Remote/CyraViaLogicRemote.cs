/*
 * Relays CyraVia coupon pre-consumption, and its cancellation, to HttpRequestZT and wraps the
 * outcome in a serialized ReturnModel. Each call returns a tuple: the first item is the success
 * flag, the second is the ConsumeCouponResponse kept as Data, and the third is the failure
 * message. Exceptions from the HTTP calls are not caught in this class.
 */
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 外部API
    /// </summary>
    public class CyraViaLogicRemote : BaseBLL
    {
        /// <summary>
        /// 疯抢营销通知优惠券使用
        /// </summary>
        /// <returns></returns>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            var result =new ReturnModel<ConsumeCouponResponse>(){ Data = new ConsumeCouponResponse() };
            // userId, goodsItems, branchNo and cashierNo are passed straight through, with no
            // checks beforehand.
            var res = HttpRequestZT.CreateInstance().PreConsumeCoupon(req.userId, req.goodsItems, req.branchNo, req.cashierNo);
            if (res.Item1)
            {
                result.Data = res.Item2;
                result.Message = "GetListResult<T1>执行成功";
                result.ExtInfo = "成功";
                // A fixed status value is written on every successful reply, together with a
                // RecordCount of 1.
                result.StatusNo = "-100";
                result.RecordCount = 1;
            }
            else
            {
                // The failure path fills the model through the CommonResult chain with the
                // store-logic error code, the existing Data, the message from res.Item3 and this
                // method's full name.
                result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(result.Data ?? new ConsumeCouponResponse()).CommonResult3(res.Item3).CommonResult4("JalvaRen.Middleware.Business.PDA.Remote.CyraViaPreConsumeCoupon", "CyraViaPreConsumeCoupon").CommonResult5("");
            }

            return Result(result);
        }

        /// <summary>
        /// 疯抢营销通知优惠券使用取消
        /// </summary>
        /// <returns></returns>
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            var result = new ReturnModel<ConsumeCouponResponse>() { Data = new ConsumeCouponResponse() };
            // A null or empty coupon list is rejected locally with a fixed message, so
            // HttpRequestZT is not called.
            if (req.coupons == null || req.coupons.Count==0)
            {
                result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(result.Data ?? new ConsumeCouponResponse()).CommonResult3("用户无优惠券！").
                    CommonResult4("JalvaRen.Middleware.Business.PDA.Remote.CyraViaCancelPreConsumeCoupon", "CyraViaCancelPreConsumeCoupon").CommonResult5("");
                return Result(result);
            }
            // Unlike the pre-consume call, this call also passes thirdOrderId and the coupon list.
            var res = HttpRequestZT.CreateInstance().CyraViaCancelPreConsumeCoupon(req.thirdOrderId, req.userId, req.coupons, req.branchNo,req.cashierNo);
            if (res.Item1)
            {
                result.Data = res.Item2;
                result.Message = "GetListResult<T1>执行成功";
                result.ExtInfo = "成功";
                result.StatusNo = "-100";
                result.RecordCount = 1;
            }
            else
            {
                // Uses the same failure chain as the pre-consume path, with the message taken from
                // res.Item3.
                result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(result.Data ?? new ConsumeCouponResponse()).CommonResult3(res.Item3).CommonResult4("JalvaRen.Middleware.Business.PDA.Remote.CyraViaCancelPreConsumeCoupon", "CyraViaCancelPreConsumeCoupon").CommonResult5("");
            }
            return Result(result);
        }

      
    }
}
