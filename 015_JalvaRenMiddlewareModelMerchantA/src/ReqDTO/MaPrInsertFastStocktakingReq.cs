using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 快速盘点
    /// </summary>
    public class MaPrInsertFastStocktakingReq : BaseReq
    {
        /// <summary>
        /// 当前页数
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 单页数量
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 明细总数量
        /// </summary>
        public int DetailTotalCount { get; set; }
        /// <summary>
        /// 主表
        /// </summary>
        public MaTFastStocktakingMasterReq Master { get; set; } = new MaTFastStocktakingMasterReq();
        /// <summary>
        /// 从表
        /// </summary>
        public List<MaTFastStocktakingDetailReq> Detail { get; set; } = new List<MaTFastStocktakingDetailReq>();
        /// <summary>
        /// 标示头部
        /// 1Master
        /// 2Detail
        /// </summary>
        public string Flag { get; set; } = "";
    }
    /// <summary>
    /// 快速盘点主表
    /// </summary>
    public class MaTFastStocktakingMasterReq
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
    /// 快速盘点从表
    /// </summary>
    public class MaTFastStocktakingDetailReq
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
        /// 实际价
        /// </summary>
        public string ActuralPrice { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public string ActuralQty { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public string SalePrice { get; set; }
        /// <summary>
        /// 盘点生成成本调整日期
        /// </summary>
        public string CheckDate { get; set; }
    }
}
