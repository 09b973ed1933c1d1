namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// Fresh-produce purchase wave request. The same shape serves several wave calls, so only some
    /// fields matter to each one.
    /// </summary>
    public class FreashPrBillWaveReq : BaseReq
    {
        /// <summary>
        ///波次编号
        /// </summary>
        public string WaveNo { get; set; }
        /// <summary>
        ///波次名称
        /// </summary>
        public string WaveName { get; set; }
        /// <summary>
        ///备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        ///商品类型号S
        /// </summary>
        public string ItemClsnos { get; set; }
        /// <summary>
        ///操作员
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        ///单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        ///商品号
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        ///单据状态
        /// </summary>
        public string billstatus { get; set; }
    }
}
