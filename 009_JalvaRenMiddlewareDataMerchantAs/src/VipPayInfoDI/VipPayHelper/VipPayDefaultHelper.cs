/*
 * Default member payment lookup. It hands its request and database helper to
 * AbsVipPayInfoHelper.Create, which decides between querying only the local database and also
 * querying a head-office database. It then returns the result of that helper's GetVipPayDetail.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper.VipPayInfoDefaultHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper
{
    public class VipPayDefaultHelper : AbsVipPayHelper
    {
        /// <summary>
        /// 会员支付-默认
        /// </summary>
        /// <returns></returns>
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            return AbsVipPayInfoHelper.Create(ReqObj,dbHelper).GetVipPayDetail();
        }
    }
}
