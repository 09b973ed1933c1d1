namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// One line of a requisition sheet, tied to its header by SheetNo. Prices, quantities, the unit
    /// factor and the subtotal are strings and are parsed by the receiver; Memo holds an assessment
    /// date here rather than free text.
    /// </summary>
    public class MaTRequestDetailReq
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowId { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 子类型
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
        /// 备注(考核日期)
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string PsSpec { get; set; }

        /// <summary>
        /// 订货数
        /// </summary>
        public string Pcs { get; set; }
    }
}
