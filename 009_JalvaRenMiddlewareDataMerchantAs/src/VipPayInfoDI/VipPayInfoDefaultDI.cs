/*
 * Variant of the member payment entry point for every product code other than "15". Each
 * GetDBHelper call returns AbsHelper.CreateDefaultDBHelper(), and the payment strategies run their
 * queries on that helper.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI
{
    public class VipPayInfoDefaultDI : AbsVipPayInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            return Common.Imp.Sys.DB.AbsHelper.CreateDefaultDBHelper();
        }
    }
}
