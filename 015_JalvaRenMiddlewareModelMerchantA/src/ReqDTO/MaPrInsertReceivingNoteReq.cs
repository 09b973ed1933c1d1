using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 新增进货单
    /// </summary>
    public class MaPrInsertReceivingNoteReq : BaseReq
    {
        /// <summary>
        /// Receiving note header; SheetNo links it to each Detail row.
        /// </summary>
        public MaTReceivingNoteMasterReq Master { get; set; }
        /// <summary>
        /// Received lines. Besides the price and quantity fields, each row repeats SupNo and
        /// BranchId, carries a Memo and can name a delivery sheet in VoucherItemSequence; these
        /// per-row values can differ from the header. OldFlowId points to the order line being
        /// received against. Every amount travels as a string, so decimal format and rounding
        /// depend on the reader. This same type also carries the lines of
        /// MaPrInsertPurchaseOrderReq, so an added field shows up in both requests.
        /// </summary>
        public List<MaTReceivingNoteDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// 进货单 主表
    /// </summary>
    public class MaTReceivingNoteMasterReq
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
        /// 折扣金额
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
    /// 进货单 从表
    /// </summary>
    public class MaTReceivingNoteDetailReq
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
        /// 售价
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 配送单号
        /// </summary>
        public string VoucherItemSequence { get; set; }
    }
}
