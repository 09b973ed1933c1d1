using Newtonsoft.Json;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO
{
    /// <summary>
    /// The item list is created empty with the object, so a payload without itemlist leaves an
    /// empty list, not null.
    /// </summary>
    public class ItemPriceReq
    {
        public string access_token { get; set; }
        public string branchno { get; set; }
        public string vipno { get; set; }
        /// <summary>
        /// An explicit "itemlist": null in the JSON still replaces the list with null.
        /// </summary>
        public List<CombinationReq> itemlist { get; set; } = new List<CombinationReq>();
    }
    /// <summary>
    /// DTO,更新购物车时，向POS端请求打折的商品DTO
    /// </summary>
    public class ItemPriceReq2
    {
        public string access_token { get; set; }
        public string branchno { get; set; }
        public string vipno { get; set; }
        /// <summary>
        /// This is the same shape as ItemPriceReq, but each item also carries its position in the
        /// cart.
        /// </summary>
        public List<CombinationReq5> itemlist { get; set; } = new List<CombinationReq5>();
    }
    /// <summary>
    /// DTO，打折计算初级DTO
    /// </summary>
    public class CombinationReq
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string itemsubno { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal count { get; set; }
        /// <summary>
        /// 采购价
        /// </summary>
        public decimal innerprice { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string vipno { get; set; }
        /// <summary>
        /// 商品是否可以打折,折上折
        /// </summary>
        public bool itemstatus { get; set; }
    }
    /// <summary>
    /// 打折计算初级DTO
    /// </summary>
    public class CombinationReq2
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal Count { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal innerprice { get; set; }
        /// <summary>
        /// 商品是否可以打折,折上折
        /// </summary>
        public bool canreduce { get; set; }
    }
    /// <summary>
    /// 打折计算初级DTO
    /// </summary>
    public class CombinationReq3
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal Count { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal innerprice { get; set; }

        /// <summary>
        /// 商品是否可以打折,折上折
        /// </summary>
        public bool canreduce { get; set; }
    }

    /// <summary>
    /// 计算特价中生鲜商品对应的实际商品的参数
    /// </summary>
    public class CombinationFreshReq : CombinationReq
    {
        /// <summary>
        /// 实际商品的货号
        /// </summary>
        public string realItemsubno { get; set; }
        /// <summary>
        /// 实际商品的数量
        /// </summary>
        public decimal realcount { get; set; }
        /// <summary>
        /// 是否是生鲜
        /// </summary>
        public bool isfresh { get; set; }
    }

    /// <summary>
    /// 购物车中商品的塞选 参数
    /// </summary>
    public class CombinationReq4 : CombinationReq
    {
        /// <summary>
        /// 商品购物车中剩余的数量
        /// </summary>
        public decimal remaincount { get; set; }
    }
    /// <summary>
    /// 购物车商品请求模型，(含 顺序)
    /// </summary>
    public class CombinationReq5 : CombinationReq
    {
        /// <summary>
        /// order keeps each item's position in the cart, so results can be matched back to the
        /// original sequence.
        /// </summary>
        public int order { get; set; }

    }
}
