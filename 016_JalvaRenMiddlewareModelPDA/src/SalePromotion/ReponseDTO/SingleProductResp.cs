using System.Collections.Generic;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    public class SingleProductResp
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 单位号
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ItemSize { get; set; }
        #region 被忽略的冗余字段
        /// <summary>
        /// 后台原价
        /// </summary>
        [JsonIgnore]
        public decimal SourcePrice { get; set; }

        /// <summary>
        /// 打折价
        /// </summary>
        [JsonIgnore]
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 特价还是零价
        /// </summary>
        [JsonIgnore]
        public string SpecFlag { get; set; }
        /// <summary>
        /// 特价流水
        /// </summary>
        [JsonIgnore]
        public string SpecFlagId { get; set; }


        /// <summary>
        /// 满户免停车的折扣或者金额
        /// </summary>
        [JsonIgnore]
        public string DeductRate { get; set; }

        /// <summary>
        /// 最后购买数量
        /// </summary>
        [JsonIgnore]
        public string ResItem { get; set; }

        /// <summary>
        /// 最后总量
        /// </summary>
        [JsonIgnore]
        public decimal ResQty { get; set; }

        /// <summary>
        /// 最后总价
        /// </summary>
        [JsonIgnore]
        public decimal ResAmt { get; set; }

        /// <summary>
        /// The JsonIgnore attribute comes before the doc comment but still applies to MinSalePrice.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 最低打折价
        /// </summary>
        public decimal MinSalePrice { get; set; }

        #endregion
        /// <summary>
        /// 商品类别
        /// </summary>
        public string ItemClsNo { get; set; }
        /// <summary>
        /// 特价下购买量
        /// </summary>
        public decimal SpecialTotalAmt { get; set; }
        /// <summary>
        /// 正常下购买量
        /// </summary>
        public decimal NoSpecialTotalAmt { get; set; }

        /// <summary>
        /// 组成该商品真实价格的标识,如果总量大于 促销量，价格则会压后走
        /// </summary>
        
        public decimal TotalAmt { get; set; }
        /// <summary>
        /// 商品原价
        /// </summary>
        public decimal SourceAmt { get; set; }
        /// <summary>
        /// 是否是 生鲜
        /// </summary>
        public bool IsFresh { get; set; }


        /// <summary>
        /// GoodList starts empty. It can hold GeneralGoodItem or FreshGoodItem entries through
        /// their common GoodItem base.
        /// </summary>
        public List<GoodItem> GoodList { get; set; } = new List<GoodItem>();
    }


}
