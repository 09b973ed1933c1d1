namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 新增门店供货配送验收单
    /// </summary>
    public class MaPrInsertDeliveryReceivingResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
