using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 访问授权令牌
    /// </summary>
    public class AccessTokenReq : BaseReq
    {
        /// <summary>
        /// Here CustId is a string, while in other types of this model it is an int.
        /// </summary>
        public string CustId { get; set; }

        public string BranchNo { get; set; }

        public string Imei { get; set; }

        public string UserNo { get; set; }

        /// <summary>
        /// 1:门店助手
        ///2:门店手机线下开单
        ///3:门店PAD线下收银
        ///4:门店PAD会员中心
        ///5:门店手机会员中心
        ///10:微信商城顾客端
        /// </summary>
        public int ProductType { get; set; }

        /// <summary>
        /// CreateTime is text, and its format is set by the client.
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// GrantType is passed through as given, and this type does not limit its values.
        /// </summary>
        public string GrantType { get; set; }

        /// <summary>
        /// 手机机型
        /// 型号，例如 APPLE 4
        /// </summary>
        public string ProductModel { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 品牌型号
        /// 型号，例如 APPLE 4
        /// </summary>
        public string BrandModel { get; set; }

        /// <summary>
        /// 安装应用ID
        /// </summary>
        public string ProductId { get; set; }
    }
}
