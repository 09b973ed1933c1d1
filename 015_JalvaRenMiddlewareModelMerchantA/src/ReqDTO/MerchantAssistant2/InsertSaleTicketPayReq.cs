/*
 * Payment record for a sale ticket. It covers the sheet, a pay way code, paid and discount
 * amounts, operator, card and external order data, branch and an encrypted balance.
 * InsertSaleTicketPayReq2 repeats the same fields but does not derive from BaseReq, so it carries
 * none of BaseReq's members.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class InsertSaleTicketPayReq : BaseReq
    {
        public string AppNo { get; set; }
        public string SheetNo { get; set; }
        /// <summary>
        /// PayWay is a string, so codes such as 01 keep their leading zero; as an int, 01 would
        /// become 1.
        /// </summary>
        public string PayWay { get; set; }/*  付方式：01享钱支付、02现金支付、
                                            03会员卡、04优惠券、05整单折让、
                                            06积分支付、07其他支付、08自动抹零 */
        public decimal PayAmount { get; set; }/* 支付金额 */
        /// <summary>
        /// DisAmount and PayAmount are decimals that default to 0 when omitted, so an absent
        /// discount and a zero discount look the same.
        /// </summary>
        public decimal DisAmount { get; set; }
        public string OperId { get; set; }
        public string CardId { get; set; }
        public string XddNo { get; set; }
        public string XqOrderNo { get; set; }
        public string XqOrderType { get; set; }/*  1-线下销售单 2-尔顾下单送订单 3PC发起支付单           
                                                   4-wpt销售单 5wms订单
                                                   均为字符类型 */
        public string BranchNo { get; set; }
        /// <summary>
        /// EncryptBalance is passed through as an opaque string; this type neither encrypts nor
        /// decrypts it.
        /// </summary>
        public string EncryptBalance { get; set; }/* 加密余额 */
    }
    /// <summary>
    /// Same field list as the class above but with no base class. A field added to one is not
    /// picked up by the other, since the two share no base type.
    /// </summary>
    public class InsertSaleTicketPayReq2
    {
        public string AppNo { get; set; }
        public string SheetNo { get; set; }
        public string PayWay { get; set; }/*  付方式：01享钱支付、02现金支付、
                                            03会员卡、04优惠券、05整单折让、
                                            06积分支付、07其他支付、08自动抹零 */
        public decimal PayAmount { get; set; }/* 支付金额 */
        public decimal DisAmount { get; set; }
        public string OperId { get; set; }
        public string CardId { get; set; }
        public string XddNo { get; set; }
        public string XqOrderNo { get; set; }
        public string XqOrderType { get; set; }/*  1-线下销售单 2-尔顾下单送订单 3PC发起支付单           
                                                   4-wpt销售单 5wms订单
                                                   均为字符类型 */
        public string BranchNo { get; set; }
        public string EncryptBalance { get; set; }/* 加密余额 */
    }
}
