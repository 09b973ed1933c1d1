namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Paged item search for ordering. It is filtered by store, supplier, bill type, item class and
    /// search text, and can point at a distribution-centre store. ShowZeroStockItem and
    /// ItemOrderType are string switches that the receiver reads.
    /// </summary>
    public class ShoppingCartReq : BaseReq
    {
        public int PageIndex { get; set; }
        
        public int PageSize { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string SupNo { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string BillType { get; set; }
        
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public string Itemcls { get; set; }

        /// <summary>
        /// 输入内容搜索
        /// </summary>
        public string SeacharData { get; set; }
        /// <summary>
        /// 配送中心门店
        /// </summary>
        public string DCBranchId { get; set; }

        /// <summary>
        /// 显示无库存品项
        /// </summary>
        public string ShowZeroStockItem { get; set; }

        /// <summary>
        /// '商品排序
        /// </summary>
        public string ItemOrderType { get; set; }

    }
}
