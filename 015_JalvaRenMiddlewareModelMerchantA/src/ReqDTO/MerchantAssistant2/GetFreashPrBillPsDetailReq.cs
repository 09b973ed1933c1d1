namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购申请单(门店明细)
    /// </summary>
    public class GetFreashPrBillPsDetailReq : BaseReq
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
