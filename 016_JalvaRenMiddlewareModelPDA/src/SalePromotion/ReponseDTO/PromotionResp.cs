using System.Collections.Generic;
using JalvaRen.Middleware.Model.PDA.Utils;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    public class PromotionResp
    {
        /// <summary>
        /// 总交易额
        /// </summary>
        public decimal TotalAmt { get; set; }

        /// <summary>
        /// ErrorItemList has no initializer, so it stays null unless it is set. The lists below
        /// start out empty.
        /// </summary>
        public List<ErrorItem> ErrorItemList { get; set; }

        /// <summary>
        /// ItemList is a public field rather than a property. Newtonsoft.Json still serializes it
        /// by default.
        /// </summary>
        public List<SingleProductResp> ItemList = new List<SingleProductResp>();

        /// <summary>
        /// 套餐明细
        /// </summary>
        public List<PromotionTaoCanResp> TaoCanDetailList { get; set; } = new List<PromotionTaoCanResp>();

        /// <summary>
        /// 是否满减
        /// </summary>
        public bool IsMJ { get; set; }
        /// <summary>
        /// 满减码
        /// </summary>
        public string MJVoucherNo { get; set; }

        /// <summary>
        /// 满减减去总金额
        /// </summary>
        public decimal MJDeductAmt { get; set; }
        /// <summary>
        /// 购物车商品共 涨价  后金额
        /// </summary>
        public decimal SourceTotalAmt { get; set; }
    }
}
