namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    /// <summary>
    /// SpecFlag is text. The documented values are "0", "1" and "11", and "1" is listed for both
    /// special price and spend-and-save.
    /// </summary>
    public class GoodItem
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 0:普通商品,1:特价商品,1:满减，11：折上折
        /// </summary>
        public string SpecFlag { get; set; }

        /// <summary>
        /// 后台原价
        /// </summary>
        public decimal SourcePrice { get; set; }

        /// <summary>
        /// 打折价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal Amt { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal Qty { get; set; }
    }

    /// <summary>
    /// 普通商品
    /// </summary>
    public class GeneralGoodItem : GoodItem
    {

    }
    /// <summary>
    /// 生鲜商品
    /// </summary>
    public class FreshGoodItem : GoodItem
    {

    }
}
