namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO

{
    /// <summary>
    /// 新增门店供货通_调拨入库响应对象
    /// </summary>
    public class MaPrInsertTransferInResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
