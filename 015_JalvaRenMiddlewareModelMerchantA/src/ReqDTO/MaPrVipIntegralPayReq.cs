/*
 * VIP points payment: card, branch, cashier, order and sale way, with points used and sale amount
 * as decimals. `PayAmount` is nullable, so an absent payment differs from 0.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrVipIntegralPayReq : BaseReq
    {
        public string CardNo { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
        //使用积分
        public decimal DeductJf { get; set; }
        public string OrderNo { get; set; }
        public string SaleWay { get; set; }
        //商品金额
        public decimal SaleAmount { get; set; }
        //实际支付金额
        public decimal? PayAmount { get; set; }
        /// <summary>
        /// The initializer makes `IsHqFlag` "0" unless the caller sets it.
        /// </summary>
        public string IsHqFlag { get; set; } = "0";
    }
}
