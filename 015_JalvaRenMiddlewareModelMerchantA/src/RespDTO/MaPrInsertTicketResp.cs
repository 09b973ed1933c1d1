namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 新增门店供货终端销售票
    /// </summary>
    public class MaPrInsertTicketResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
