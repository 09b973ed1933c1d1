using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 新增进货退货单
    /// </summary>
    public class MaPrInsertReceivingReturnReq : BaseReq
    {
        /// <summary>
        /// Purchase return header; same fields as the receiving note header but a separate type, so
        /// a change to one does not change the other.
        /// </summary>
        public MaPrInsertReceivingReturnMasterReq Master { get; set; }
        /// <summary>
        /// Returned lines. OldFlowId can tie a row to the receiving note line it reverses.
        /// OriginalQty and ActuralQty hold the quantity before and after any change, and SubAmt is
        /// sent by the caller rather than derived. An unset list arrives as null.
        /// </summary>
        public List<MaPrInsertReceivingReturnDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// 进货退货单 主表
    /// </summary>
    public class MaPrInsertReceivingReturnMasterReq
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
    /// 进货退货单 从表
    /// </summary>
    public class MaPrInsertReceivingReturnDetailReq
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
        ///商品货号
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
    }
}
