/*
 * Names one user on one device by customer, branch, `Imei` and user number, adding a password and
 * an int `ProductType`. `ProductType` stays 0, which is outside its listed codes, when it is
 * omitted.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class ForceUserOfflineReq : BaseReq
    {
        public string CustId { get; set; }

        public string BranchNo { get; set; }

        public string Imei { get; set; }

        public string UserNo { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 1:掌门掌柜
        ///2:门店手机线下开单
        ///3:门店PAD线下收银
        ///4:门店PAD会员中心
        ///5:门店手机会员中心
        /// </summary>
        public int ProductType { get; set; }
    }

}
