namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// One counted line of a stocktake, tied to its header by SheetNo. RecheckFlag and CheckDate
    /// record the second check of the line; like the quantities and prices they are strings.
    /// </summary>
    public class MaTStocktakingDetailReq
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowId { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 子编号
        /// </summary>
        public string ItemSubno { get; set; }

        /// <summary>
        /// 单位编号
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// 单位因子
        /// </summary>
        public string UnitFactor { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public string OriginalPrice { get; set; }

        /// <summary>
        /// 原数量
        /// </summary>
        public string OriginalQty { get; set; }

        /// <summary>
        /// 实价
        /// </summary>
        public string ActuralPrice { get; set; }

        /// <summary>
        /// 实数量
        /// </summary>
        public string ActuralQty { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public string SubAmt { get; set; }

        /// <summary>
        /// 原始流水
        /// </summary>
        public string OldFlowId { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public string ProductDate { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// 复核标志
        /// </summary>
        public string RecheckFlag { get; set; }

        /// <summary>
        /// 复核日期
        /// </summary>
        public string CheckDate { get; set; }
    }
}
