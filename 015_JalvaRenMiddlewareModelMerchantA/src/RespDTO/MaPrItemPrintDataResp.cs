namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Item data for label printing. Every price and date is a string, including the special price
    /// and member special price windows, which are passed through unchanged. Nothing in this type
    /// checks that a start date comes before its end date or that a special price is below
    /// SalePrice. PrintDate is likewise a string.
    /// </summary>
    public class MaPrItemPrintDataResp
    {
        /// <summary>
        /// 分类名称
        /// </summary>
        public string ItemClsName { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string ItemBrand { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string ItemBrandName { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ItemSize { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupNo { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupName { get; set; }
        /// <summary>
        /// 产地
        /// </summary>
        public string ProductArea { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public string SalePrice { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public string VipPrice { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 特惠价
        /// </summary>
        public string SpecPrice { get; set; }
        /// <summary>
        /// 特惠价开始时间
        /// </summary>
        public string SpecStartDate { get; set; }
        /// <summary>
        /// 特惠价结束时间
        /// </summary>
        public string SpecEndDate { get; set; }
        /// <summary>
        /// 会员特惠价
        /// </summary>
        public string VipSpecPrice { get; set; }
        /// <summary>
        /// 会员特惠价开始时间
        /// </summary>
        public string VipSpecStartDate { get; set; }
        /// <summary>
        /// 会员特惠价结束时间
        /// </summary>
        public string VipSpecEndDate { get; set; }
        /// <summary>
        /// 打印时间
        /// </summary>
        public string PrintDate { get; set; }
    }
}
