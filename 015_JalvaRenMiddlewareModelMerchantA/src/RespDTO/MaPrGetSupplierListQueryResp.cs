namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Supplier lookup row with exactly the same fields as MaPrGetSupplierListResp. The two are
    /// separate types, so a change to one is not reflected in the other.
    /// </summary>
    public class MaPrGetSupplierListQueryResp
    {
        /// <summary>
        /// SupId
        /// </summary>
        public string SupId { get; set; }

        /// <summary>
        /// SupName
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// PyStr
        /// </summary>
        public string PyStr { get; set; }

        /// <summary>
        /// OrderMan
        /// </summary>
        public string OrderMan { get; set; }
    }
}
