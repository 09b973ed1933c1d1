namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 新增门店供货票订单接口
    /// </summary>
    public class MaPrInsertTicketOrderResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
