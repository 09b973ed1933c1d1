using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 调价单
    /// </summary>
    public class MaPrInsertPriceadjustmentReq : BaseReq
    {
        /// <summary>
        /// Price change header. Unlike the other headers its store field is named Branch, not
        /// BranchId, which matters when the fields are mapped.
        /// </summary>
        public MaTPriceadjustmentMasterReq Master { get; set; }
        /// <summary>
        /// One row per item and unit, holding each old price next to its new one: purchase, retail,
        /// sale, three member price levels and wholesale. The request applies these prices as given
        /// and does not recompute them.
        /// </summary>
        public List<MaTPriceadjustmentDetailReq> Detail { get; set; }
        /// <summary>
        /// Stores the change applies to, one row per BranchId, each tied to the header by SheetNo.
        /// No list is created by default, so an empty change arrives as null.
        /// </summary>
        public List<MaTPriceadjustmentBranchReq> Branch { get; set; }
    }
    /// <summary>
    /// 打价单 主表
    /// </summary>
    public class MaTPriceadjustmentMasterReq
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 执行日期
        /// </summary>
        public string ExecuteDate { get; set; }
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
    /// 打价单 从表
    /// </summary>
    public class MaTPriceadjustmentDetailReq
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
        /// 原进价
        /// </summary>
        public string OldPurchasePrice { get; set; }
        /// <summary>
        /// 新进价
        /// </summary>
        public string NewPurchasePrice { get; set; }
        /// <summary>
        /// 原零售价
        /// </summary>
        public string OldRetailPrice { get; set; }
        /// <summary>
        /// 新零售价
        /// </summary>
        public string NewRetailPrice { get; set; }
        /// <summary>
        /// 原售价
        /// </summary>
        public string OldSalesPrice { get; set; }
        /// <summary>
        /// 新售价
        /// </summary>
        public string NewSalesPrice { get; set; }
        /// <summary>
        /// 原会员价
        /// </summary>
        public string OldVipPrice { get; set; }
        /// <summary>
        /// 新会员价
        /// </summary>
        public string NewVipPrice { get; set; }
        /// <summary>
        /// 原会员价2
        /// </summary>
        public string OldVipPrice2 { get; set; }
        /// <summary>
        /// 新会员价2
        /// </summary>
        public string NewVipPrice2 { get; set; }
        /// <summary>
        /// 原会员价3
        /// </summary>
        public string OldVipPrice3 { get; set; }
        /// <summary>
        /// 新会员价3
        /// </summary>
        public string NewVipPrice3 { get; set; }
        /// <summary>
        /// 原批发价
        /// </summary>
        public string OldDeliveryPrice { get; set; }
        /// <summary>
        /// 新批发价
        /// </summary>
        public string NewDeliveryPrice { get; set; }
    }
    /// <summary>
    /// 打价单 门店明细
    /// </summary>
    public class MaTPriceadjustmentBranchReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
    }

}
