using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 打标申请单
    /// </summary>
    public class MaPrInsertPrintCodeReq : BaseReq
    {
        /// <summary>
        /// Label request header with the store, the operator and the operation date.
        /// </summary>
        public MaTPrintCodeMasterReq Master { get; set; }
        /// <summary>
        /// Items to label. ActuralQty is the number of labels asked for and SalePrice is the price
        /// printed on them; both are strings. Null when not set.
        /// </summary>
        public List<MaTPrintCodeDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// 打标申请单 主表
    /// </summary>
    public class MaTPrintCodeMasterReq
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
    /// <summary>
    /// 打标申请单 从表
    /// </summary>
    public class MaTPrintCodeDetailReq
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
        /// 数量
        /// </summary>
        public string ActuralQty { get; set; }
        /// <summary>
        /// 批发价
        /// </summary>
        public string SalePrice { get; set; }
    }
}
