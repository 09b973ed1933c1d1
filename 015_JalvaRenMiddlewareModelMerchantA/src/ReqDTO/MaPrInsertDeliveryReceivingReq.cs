using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 新增配送订货单
    /// </summary>
    public class MaPrInsertDeliveryReceivingReq:BaseReq
    {
        /// <summary>
        /// Header record of the delivery order; its SheetNo names the document that every Detail
        /// row points back to by its own SheetNo. Amounts and quantities travel as strings here, so
        /// the format of each number is settled by whoever reads them and not by this class.
        /// </summary>
        public MaTDeliveryReceivingMasterReq Master { get; set; }
        /// <summary>
        /// Line items of the order, one per item and unit. UnitFactor converts the chosen unit into
        /// the base unit, and SubAmt is set by the sender rather than computed here: 3 cases at
        /// 12.50 with a factor of 24 gives a SubAmt of 37.50 if priced per case. No default list is
        /// created, so an unset Detail arrives as null.
        /// </summary>
        public List<MaTDeliveryReceivingDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// 配送订货单 主表
    /// </summary>
    public class MaTDeliveryReceivingMasterReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 配送门店编码
        /// </summary>
        public string BranchIdDb { get; set; }
        /// <summary>
        /// 小票号
        /// </summary>
        public string VoucherNo { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustNo { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupNo { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public string Discount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public string RealAmt { get; set; }
        /// <summary>
        /// 已付金额
        /// </summary>
        public string PaidAmt { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 下订人
        /// </summary>
        public string OrderMan { get; set; }
        /// <summary>
        /// 成交额
        /// </summary>
        public string TotalAmt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public string UpFlag { get; set; }
    }
    /// <summary>
    /// 配送订货单 从表
    /// </summary>
    public class MaTDeliveryReceivingDetailReq
    {
        /// <summary>
        /// 流水明细号
        /// </summary>
        public string FlowId { get; set; }
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubno { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 单位换算系数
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
        /// 实际价
        /// </summary>
        public string ActuralPrice { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public string ActuralQty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public string SubAmt { get; set; }
        /// <summary>
        /// 原明细流水号
        /// </summary>
        public string OldFlowId { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public string ProductDate { get; set; }
        /// <summary>
        /// 装箱量
        /// </summary>
        public string Pcs { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string PsSpec { get; set; }
    }

}
