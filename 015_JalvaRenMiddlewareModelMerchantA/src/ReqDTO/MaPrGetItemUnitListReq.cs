namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 传入参数
    /// </summary>
    public class MaPrGetItemUnitListReq:BaseReq
    {
        /// <summary>
        /// 起始数据行号
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 查询记录数
        /// </summary>
        public int QueryCount { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 条码编号
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
    }
}
