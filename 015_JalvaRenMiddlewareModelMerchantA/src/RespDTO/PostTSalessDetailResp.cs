/*
 * Sale line with every value as a string. It matches `MaTSalessDetailReq1`, but uses `ItemNo`,
 * `SourcePrice`, `SaleQty`, `SaleAmt` and `ItemClsno` where that class has `ItemId`,
 * `OriginalPrice`, `ActuralQty`, `SubAmt` and `ItemClsId`.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PostTSalessDetailResp
    {
        public string SheetNo { get; set; }
        public string FlowId { get; set; }
        public string ItemNo { get; set; }
        public string ItemSubno { get; set; }
        public string SourcePrice { get; set; }
        public string SalePrice { get; set; }
        public string SaleQty { get; set; }
        public string SaleAmt { get; set; }
        public string DeductRate { get; set; }
        public string SpecFlag { get; set; }
        public string SpecFlowId { get; set; }
        public string ItemClsno { get; set; }
        public string ResItem { get; set; }
    }
}
