/*
 * Four exception types, one per reason an item cannot be sold: the branch does not carry it, or
 * its lifecycle state blocks sale. Each overrides Msg with fixed default text and stores the code
 * given to its constructor in the inherited ItemSubNo.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
    /// <summary>
    /// 门店无此商品异常
    /// </summary>
    public class CannotSellInCurrentBranchException : CommodityPriceException
    {
        /// <summary>
        /// The initializer runs before the constructor body, so each new instance starts with this
        /// text, and the public setter still lets callers replace it.
        /// </summary>
        public override string Msg { get; set; } = "当前商品在此门店不经营,不能销售";

        public CannotSellInCurrentBranchException(string ItemSubNo)
        {
            // The parameter has the same name as the property, so the assignment must go through
            // this.
            this.ItemSubNo = ItemSubNo;
        }
    }
    /// <summary>
    /// 生命周期建档异常
    /// </summary>
    public class CannotSellInCurrentLifecycle1Exception : CommodityPriceException
    {
        public override string Msg { get; set; } = "扫描到的条码生命周期建档,不能销售";

        public CannotSellInCurrentLifecycle1Exception(string ItemSubNo)
        {
            this.ItemSubNo = ItemSubNo;
        }
    }
    /// <summary>
    /// 门生命周期停用商品异常
    /// </summary>
    public class CannotSellInCurrentLifecycle7Exception : CommodityPriceException
    {
        public override string Msg { get; set; } = "扫描到的条码生命周期已停用,不能销售";
        public CannotSellInCurrentLifecycle7Exception(string ItemSubNo)
        {
            this.ItemSubNo = ItemSubNo;
        }
    }
    /// <summary>
    /// 生命周期未审核异常
    /// </summary>
    public class CannotSellInCurrentLifecycle0Exception : CommodityPriceException
    {
        public override string Msg { get; set; } = "扫描到的条码,生命周期未审核,不能销售";

        public CannotSellInCurrentLifecycle0Exception(string ItemSubNo)
        {
            this.ItemSubNo = ItemSubNo;
        }
    }
}
