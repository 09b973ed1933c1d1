namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Pos销售退货接口响应对象
    /// </summary>
    public class MaPrInsertPosSaleReResp
    {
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

        /// <summary>
        /// 应获积分
        /// </summary>
        public string deservedIntegral { get; set; }

        /// <summary>
        /// 是否达到上限
        /// </summary>
        public string overIntegralLimit { get; set; }
    }
}
