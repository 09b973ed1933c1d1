namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 供应商列表
    /// </summary>
    public class MaPrGetSupplierListReq : BaseReq
    {
        /// <summary>
        /// 起始数据行号
        /// </summary>
        public string RowVersion { get; set; }
    }
}
