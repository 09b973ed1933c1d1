namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 下单返回结果响应对象
    /// </summary>
    public class OrderResultResponse
    {
        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// FlowNo
        /// </summary>
        public string FlowNo { get; set; }

        /// <summary>
        /// VipNo
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// NewJf
        /// </summary>
        public string NewJf { get; set; }

        /// <summary>
        /// TotalJf
        /// </summary>
        public string TotalJf { get; set; }

        /// <summary>
        /// 返回代表-大于0为仍有积分可扣
        /// </summary>
        public string Ret { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        public string Msg { get; set; }
    }
}
