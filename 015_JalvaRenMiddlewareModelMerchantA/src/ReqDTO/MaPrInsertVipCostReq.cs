/*
 * Card spending request with card, branch and cashier identifiers, a decimal payment amount, an
 * order number, a balance string and a sale way. MaPrVipCostAndPayReq carries it both singly and
 * as list elements.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrInsertVipCostReq : BaseReq
    {
        public string CardNo { get; set; }

        public string BranchNo { get; set; }

        public string CashierNo { get; set; }

       /// <summary>
       /// 支付金额
       /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string OrderNo { get; set; }

        
        public string EncryptBalance { get; set; }

        public string SaleWay { get; set; }
    }
}
