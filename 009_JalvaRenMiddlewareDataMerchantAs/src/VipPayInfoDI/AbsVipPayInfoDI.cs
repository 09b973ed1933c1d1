/*
 * Entry point for member payment detail lookups. Create picks a subclass by product code: "15"
 * gives VipPayInfoXWZXDI bound to CustId, and any other code gives VipPayInfoDefaultDI. That
 * subclass decides which database helper is used. GetVipPayDetail passes the request and that
 * helper to AbsVipPayHelper.Create, which chooses the lookup strategy.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI
{
    /// <summary>
    /// 会员支付DI
    /// </summary>
    public class AbsVipPayInfoDI
    {
        public static AbsVipPayInfoDI Create(string CustId)
        {
            AbsVipPayInfoDI vipPayInfoDI = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                vipPayInfoDI = new VipPayInfoXWZXDI(CustId);
            }
            else
            {
                vipPayInfoDI = new VipPayInfoDefaultDI();
            }
            return vipPayInfoDI;
        }
        /// <summary>
        /// The base returns null, so GetVipPayDetail yields a usable helper only on instances that
        /// Create builds.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }
        public ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail(MaPrGetVipPayDetailReq req)
        {
            return AbsVipPayHelper.Create(req, this.GetDBHelper()).GetVipPayDetail();
        }
    }
}
