namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取多门店商品价格
    /// </summary>
    public class MaPrGetWarehouseItemPriceListReq : BaseReq
    {
        /// <summary>
        /// 起始行号
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 查询数量
        /// </summary>
        public int QueryCount { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubno { get; set; }
        /// <summary>
        /// 配送门店编码
        /// </summary>
        public string BranchNod { get; set; }
    }
}
