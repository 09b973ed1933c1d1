using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 配送退货单
    /// </summary>
    public class MaPrInsertDeliveryReturnReceivingReq : BaseReq
    {
        /// <summary>
        /// Header record of the delivery return; it has the same fields as the delivery order
        /// header, and its SheetNo is the key that the Detail rows repeat.
        /// </summary>
        public MaTDeliveryReturnReceivingMasterReq Master { get; set; }
        /// <summary>
        /// Returned lines. OldFlowId can carry the line number of the original document a line is
        /// returned against. SalePrice is present here but not on delivery order lines. Nothing is
        /// set up by default, so a request without lines carries null.
        /// </summary>
        public List<MaTDeliveryReturnReceivingDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// 配送退货单 主表
    /// </summary>
    public class MaTDeliveryReturnReceivingMasterReq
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
        /// 订单制作人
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
    /// 配送退货单 从表
    /// </summary>
    public class MaTDeliveryReturnReceivingDetailReq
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
        /// /商品货号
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
        /// 实际价格
        /// </summary>
        public string ActuralPrice { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public string ActuralQty { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public string SubAmt { get; set; }
        /// <summary>
        /// 原明细流水码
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
        /// 装箱量
        /// </summary>
        public string Pcs { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string PsSpec { get; set; }
    }
}
