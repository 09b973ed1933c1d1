namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 进货单摘要信息
    /// </summary>
    public class MaPrGetReceivingNoteInfoReq:BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
    }
}
