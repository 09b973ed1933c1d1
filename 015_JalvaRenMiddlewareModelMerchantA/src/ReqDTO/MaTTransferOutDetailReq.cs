namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// One line of a transfer-out sheet. Beyond the usual line fields it carries the pre-change
    /// values used for return transfers: OldQty, OldPcs and the new Pcs and PsSpec. All of them are
    /// strings.
    /// </summary>
    public class MaTTransferOutDetailReq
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
        /// 换料退货原实价
        /// </summary>
        public string OldQty { get; set; }

        /// <summary>
        /// 调拨退货单位
        /// </summary>
        public string Pcs { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string PsSpec { get; set; }

        /// <summary>
        /// 调拨退货原单位
        /// </summary>
        public string OldPcs { get; set; }
    }
}
