namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 分店订货商品（按门店取的商品、价格和库存）
    /// </summary>
    public class WarehouseItemPrice
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 次要部门代码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 门店单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public string sale_price { get; set; }
        /// <summary>
        /// 仓库库存数量
        /// </summary>
        public string stock_qty { get; set; }
    }
}
