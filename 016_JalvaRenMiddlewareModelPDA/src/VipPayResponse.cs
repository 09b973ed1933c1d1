/*
 * Member payment details in which every field, including balance, points and rates, is a string,
 * so callers convert CardAmt, VipIntegral or JfRate before doing arithmetic.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 会员支付信息（与商户助手的会员支付明细同字段）
    /// </summary>
    public class VipPayResponse
    {
        public string Ret { get; set; }
        public string Msg { get; set; }
        public string LsExei { get; set; }
        public string CardNo { get; set; }
        public string CardPw { get; set; }
        public string CardAmt { get; set; }
        public string VipIntegral { get; set; }
        public string VipName { get; set; }
        public string VipMobile { get; set; }
        /// <summary>
        /// JfRate, JfPayLimit and JfPayFlag are strings as well and must be parsed before they are
        /// compared with amounts.
        /// </summary>
        public string JfRate { get; set; }
        public string JfPayLimit { get; set; }
        public string JfPayFlag { get; set; }
        public string VipBirthDate { get; set; }
        public string VipConsAmount { get; set; }
        public string CzFlag { get; set; }
        public string OpenId { get; set; }
        public string VipTotalIntegral { get; set; }
        public string VipCardTypeName { get; set; }
        public string CardType { get; set; }
    }
}
