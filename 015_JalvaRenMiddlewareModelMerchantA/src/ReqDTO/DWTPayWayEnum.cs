/*
 * Holds display names of payment methods as compile-time constant strings. C# copies const values
 * into each calling assembly, so changing a label only takes effect where dependants are rebuilt.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public static class DWTPayWayEnum
    {
        #region 付款方式类型常量
        public const string xddPayName = "享钱支付";/*4*/
        public const string cashPayName = "现金支付";/*0*/
        public const string vipPayName = "会员卡";/*1*/
        public const string couponPayName = "优惠券";/*2*/
        public const string discountPayName = "整单折让";
        public const string integralPayName = "积分支付";
        public const string otherPayName = "其他支付";
        public const string roundPayName = "自动抹零";
        #endregion
    }
}
