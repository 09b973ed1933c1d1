/*
 * Loads a member's card data before payment through stored procedure dwt_pr_get_vip_pay_detail,
 * keyed by the member number. Create returns a plain instance.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA.VipPayDetail
{
    /// <summary>
    /// 会员支付前的会员卡信息(余额、积分、积分抵现规则)，过程 dwt_pr_get_vip_pay_detail
    /// </summary>
    public class AbsVipPayDetailDI
    {
        public static AbsVipPayDetailDI Create()
        {
            return new AbsVipPayDetailDI();
        }

        public virtual ReturnModel<VipPayResponse> ToVipPayDetail(VipPayRequest req)
        {
            return DBHelper.Instance.GetRM<VipPayResponse>("dwt_pr_get_vip_pay_detail", new[] { PdaSql.Str("@vip_no", req?.VipNo, 50) }, DbModelType.SqlServer);
        }
    }
}
