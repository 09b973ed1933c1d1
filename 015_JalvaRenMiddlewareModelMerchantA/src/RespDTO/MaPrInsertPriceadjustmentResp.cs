namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 新增门店商品调价单
    /// </summary>
    public class MaPrInsertPriceadjustmentResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
