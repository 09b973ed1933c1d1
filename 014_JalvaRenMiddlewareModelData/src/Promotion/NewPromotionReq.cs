using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// 优惠促销请求模型
    /// </summary>
    public class NewPromotionReq
    {
        /// <summary>
        /// 商品基本信息
        /// </summary>
        public List<Item> ItemInfo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
    }
}
