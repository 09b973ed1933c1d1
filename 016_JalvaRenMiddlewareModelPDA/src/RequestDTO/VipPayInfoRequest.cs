using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 消费请求
    /// </summary>
    public class VipPayInfoRequest
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 营业门店代码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 收银员编号(账号)
        /// </summary>
        public string CashierNo { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 几折消费
        /// </summary>
        public decimal sale_amt { get; set; }
        /// <summary>
        /// 使用积分
        /// </summary>
        public decimal deduct_jf { get; set; }
        /// <summary>
        /// 签名 32位 小写MD5后面添加支付密钥
        /// </summary>
        public string sig { get; set; }
        /// <summary>
        /// 口令序列
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 加密（余额+支付密碼）
        /// </summary>
        public string EncryptBalance { get; set; }
    }
}
