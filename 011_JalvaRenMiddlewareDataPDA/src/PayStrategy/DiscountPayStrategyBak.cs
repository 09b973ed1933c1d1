/*
 * Splits a discounted payment into two pos_t_payss_detail_bak rows, both written through InsertPay
 * with the same transaction: the user-paid amount flagged free_flag "0", then the platform plus
 * shop discount flagged "1".
 */
using System.Data.Common;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA.PayStrategy
{
    /// <summary>
    /// 存在折扣的处理策略
    /// </summary>
    public class DiscountPayStrategyBak : AbstractPayStrategyBak
    {

        public DiscountPayStrategyBak(PosTPayssDetailRequest req)
        {
            PayInfo = req;
        }

        /// <summary>
        /// 存在折扣的支付信息
        /// </summary>
        public override void InsertPayInfo(DbTransaction trans)
        {
            // If PayInfo is null, the null-conditional reads give null strings, which InsertPay
            // stores as empty, and a zero amount.
            PosTPayssDetailRequest req = new PosTPayssDetailRequest() { sheet_no = PayInfo?.sheet_no, pay_way = PayInfo?.pay_way };
            // The first row takes UserAmount; for example, 15 paid with discounts of 3 and 2
            // writes 15 here and 5 in the second row.
            req.pay_amt = PayInfo?.UserAmount ?? 0;
            req.coin_no = PayInfo?.coin_no;
            req.sell_way = PayInfo?.sell_way;
            req.trade_no = PayInfo?.trade_no;
            req.free_flag = "0";
            base.InsertPay(trans, req);

            PosTPayssDetailRequest req2 = new PosTPayssDetailRequest() { sheet_no = PayInfo?.sheet_no, pay_way = PayInfo?.pay_way };
            req2.pay_amt = (PayInfo?.PlatformDiscountAmount ?? 0) + (PayInfo?.ShopDiscountAmount ?? 0);
            req2.coin_no = PayInfo?.coin_no;
            req2.sell_way = PayInfo?.sell_way;
            req2.trade_no = PayInfo?.trade_no;
            req2.free_flag = "1";
            base.InsertPay(trans, req2);
        }
    }
}
