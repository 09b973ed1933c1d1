namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 销售退货单摘要信息
    /// </summary>
    public class MaPrGetSalesReturnInfoReq : BaseReq
    {   
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }

    }
}
