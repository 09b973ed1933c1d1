namespace LordaTec.Model
{
    /// <summary>
    /// 商品（取价时的一行销售商品）
    /// </summary>
    public class Item
    {
        public string Id { get; set; }
        public string BarCode { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public double RetailPrice { get; set; }
        /// <summary>
        /// 最低售价
        /// </summary>
        public double MinRetailPrice { get; set; }
        /// <summary>
        /// 购买数量（退货为负数）
        /// </summary>
        public double ItemQty { get; set; }
        /// <summary>
        /// 计价方式（0：计重）
        /// </summary>
        public string ValuationFlag { get; set; }
        public string ItemBrandId { get; set; }
        public string ItemClsId { get; set; }
        public string ItemSupId { get; set; }
        /// <summary>
        /// 是否允许前台折扣（1：允许）
        /// </summary>
        public string POSDiscountFlag { get; set; }
    }
}
