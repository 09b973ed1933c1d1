using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Price lookup for a single item at one branch.
    /// </summary>
    public class MaPrGetPosItemDetailReq : BaseReq
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 子商品编号
        /// </summary>
        public string ItemSubno { get; set; }

        /// <summary>
        /// 会员编号
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// 商品id
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 收银员编号
        /// </summary>
        public string CounterNo { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string VipType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public string PreferentialType { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public string Discount { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sellway { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public string saleQty { get; set; }
    }
}
