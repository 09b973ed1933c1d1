namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购验收单(商品明细)
    /// </summary>
    public class GetFreashPrBillPiDetailReq : BaseReq
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 商品号
        /// </summary>
        public string ItemId { get; set; }
    }
}
