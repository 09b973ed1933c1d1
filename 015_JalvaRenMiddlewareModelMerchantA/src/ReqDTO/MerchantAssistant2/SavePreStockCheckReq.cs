using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// Saves a pre-check header and its lines; the lowercase property names are what the payload
    /// carries.
    /// </summary>
    public class SavePreStockCheckReq : BaseReq
    {
        public PreStockCheckMaster preStockCheckMaster { get; set; }
        public List<PreStockCheckDetail> preStockCheckDetails { get; set; }
    }

    /// <summary>
    /// Header values are all strings, including the date.
    /// </summary>
    public class PreStockCheckMaster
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
        /// 管理员编码
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 库位编号
        /// </summary>
        public string ShelfNo { get; set; }
        /// <summary>
        /// 上传标识
        /// </summary>
        public string UpFlag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 部门权限
        /// </summary>
        public string ItemDptNo { get; set; }
    }
    /// <summary>
    /// Flat line type holding both counts; the Zhj type below splits the same fields into a base
    /// and a subclass.
    /// </summary>
    public class PreStockCheckDetail
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string FlowId { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 商品子码
        /// </summary>
        public string ItemSubno { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 单位倍率
        /// </summary>
        public string UnitFactor { get; set; }
        /// <summary>
        /// 盘点人
        /// </summary>
        public string CheckMan { get; set; }
        /// <summary>
        /// 盘点层级
        /// </summary>
        public string LayerNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 技术清点数
        /// </summary>
        public string InitiallyQty { get; set; }

        /// <summary>
        /// 实际盘点数
        /// </summary>
        public string ReplayQty { get; set; }
    }
    /// <summary>
    /// Shared line fields without quantities.
    /// </summary>
    public class PreStockCheckDetail_Base
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string FlowId { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 商品子码
        /// </summary>
        public string ItemSubno { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 单位倍率
        /// </summary>
        public string UnitFactor { get; set; }
        /// <summary>
        /// 盘点人
        /// </summary>
        public string CheckMan { get; set; }
        /// <summary>
        /// 盘点层级
        /// </summary>
        public string LayerNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
    /// <summary>
    /// Adds the two counts to the base line; it has the same fields as PreStockCheckDetail in
    /// another order.
    /// </summary>
    public class PreStockCheckDetail_Zhj : PreStockCheckDetail_Base
    {
        /// <summary>
        /// 实际盘点数
        /// </summary>
        public string ReplayQty { get; set; }

        /// <summary>
        /// 技术清点数
        /// </summary>
        public string InitiallyQty { get; set; }
    }
}
