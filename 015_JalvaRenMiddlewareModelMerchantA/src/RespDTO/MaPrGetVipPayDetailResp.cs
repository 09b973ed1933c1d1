namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Member payment details. Ret and Msg sit alongside the card data in the same object. CardPw
    /// is a card field and is returned in this response. Amounts, points, JfRate and JfPayLimit are
    /// all strings, so they must be parsed before any limit or rate arithmetic; for example,
    /// parsing both before checking a points payment against JfPayLimit.
    /// </summary>
    public class MaPrGetVipPayDetailResp
    {
        /// <summary>
        /// 返回代码
        /// </summary>
        public string Ret { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// LsExei
        /// </summary>
        public string LsExei { get; set; }

        /// <summary>
        /// CardNo
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// CardPw
        /// </summary>
        public string CardPw { get; set; }

        /// <summary>
        /// CardAmt
        /// </summary>
        public string CardAmt { get; set; }

        /// <summary>
        /// VipIntegral
        /// </summary>
        public string VipIntegral { get; set; }

        /// <summary>
        /// VipName
        /// </summary>
        public string VipName { get; set; }

        /// <summary>
        /// VipMobile
        /// </summary>
        public string VipMobile { get; set; }

        /// <summary>
        /// JfRate
        /// </summary>
        public string JfRate { get; set; }

        /// <summary>
        /// JfPayLimit
        /// </summary>
        public string JfPayLimit { get; set; }

        /// <summary>
        /// JfPayFlag
        /// </summary>
        public string JfPayFlag { get; set; }

        /// <summary>
        /// VipBirthDate
        /// </summary>
        public string VipBirthDate { get; set; }

        /// <summary>
        /// VipConsAmount
        /// </summary>
        public string VipConsAmount { get; set; }

        /// <summary>
        /// CzFlag
        /// </summary>
        public string CzFlag { get; set; }

        /// <summary>
        /// OpenId
        /// </summary>
        public string OpenId { get; set; }

        /// <summary>
        /// VipTotalIntegral
        /// </summary>
        public string VipTotalIntegral { get; set; }

        /// <summary>
        /// VipCardTypeName
        /// </summary>
        public string VipCardTypeName { get; set; }

        /// <summary>
        /// CardType
        /// </summary>
        public string CardType { get; set; }
    }
}
