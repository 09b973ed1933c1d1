using Newtonsoft.Json;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    /// <summary>
    /// 套餐明细
    /// </summary>
    public class PromotionTaoCanResp
    {
        /// <summary>
        /// 平安码
        /// </summary>
        public string VoucherNo { get; set; }
        /// <summary>
        /// 套餐数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 套餐总价
        /// </summary>
        public decimal Amt { get; set; }
        /// <summary>
        /// 组合商品列表
        /// </summary>
        public List<PromotionTaoCanItem> DetailList { get; set; } = new List<PromotionTaoCanItem>();
    }
    /// <summary>
    /// 套餐明细子项(商品)
    /// </summary>
    public class PromotionTaoCanItem
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }
        /// <summary>
        /// 组合商品数量
        /// </summary>
        public decimal Count { get; set; }
    }
}
