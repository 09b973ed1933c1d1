namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Member-card top-up. The property names use lower_case to match the names the payload
    /// carries. pay_amt is what the customer pays, while cz_amt and zs_amt split the amount
    /// credited into top-up and bonus.
    /// </summary>
    public class MaPrInsertVipDepositMoneyReq : BaseReq
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_no { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 员工
        /// </summary>
        public string cashier_no { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal pay_amt { get; set; }

        /// <summary>
        /// 充值额
        /// </summary>
        public decimal cz_amt { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public decimal zs_amt { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string order_no { get; set; }

        /// <summary>
        /// 清分序号
        /// </summary>
        public string cler_no { get; set; }

        /// <summary>
        /// 会员级次
        /// </summary>
        public string czsuit_no { get; set; }

        /// <summary>
        /// Passed through as supplied alongside the top-up fields.
        /// </summary>
        public string DataSign { get; set; }

        /// <summary>
        /// 建档日期
        /// </summary>
        public string CreateDate { get; set; }

        /// <summary>
        /// 支付宝/微信 支付凭证
        /// </summary>
        public string TradeNo { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 收银机
        /// </summary>
        public string cash_no { get; set; }

        /// <summary>
        /// 加密余额
        /// </summary>
        public string encryptBalance { get; set; }

        /// <summary>
        /// 授权人
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 会员卡来源
        /// </summary>
        public string CardSource { get; set; }


    }
}
