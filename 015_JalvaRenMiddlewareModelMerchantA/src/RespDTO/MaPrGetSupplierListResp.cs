namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Supplier row with exactly the same fields as MaPrGetSupplierListQueryResp. PyStr is carried
    /// as a string for lookup use.
    /// </summary>
    public class MaPrGetSupplierListResp
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string SupId { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string PyStr { get; set; }

        /// <summary>
        /// 业务员号
        /// </summary>
        public string OrderMan { get; set; }
    }
}
