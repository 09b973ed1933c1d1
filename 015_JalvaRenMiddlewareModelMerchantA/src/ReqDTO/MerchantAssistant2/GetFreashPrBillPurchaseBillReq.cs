namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 新鲜蔬果品项供应商对比表
    /// </summary>
    public class GetFreashPrBillPurchaseBillReq : BaseReq
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 采购数量
        /// </summary>
        public string PrStatus { get; set; }

        /// <summary>
        /// 验收数量
        /// </summary>
        public string ReStatus { get; set; }

        /// <summary>
        /// 商品号
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品分类号
        /// </summary>
        public string ItemClsno { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }
    }
}
