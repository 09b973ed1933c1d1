namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Member card details. Ret and Msg carry a result code and text in the same object as the card
    /// data, so callers should read Ret before using CardNo and the other fields.
    /// </summary>
    public class MaPrGetPosVipDetailResp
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
        /// CardNo
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// CardName
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// CardJf
        /// </summary>
        public string CardJf { get; set; }

        /// <summary>
        /// TypeNo
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// TypeNam
        /// </summary>
        public string TypeNam { get; set; }

        /// <summary>
        /// TelNo
        /// </summary>
        public string TelNo { get; set; }
    }
}
