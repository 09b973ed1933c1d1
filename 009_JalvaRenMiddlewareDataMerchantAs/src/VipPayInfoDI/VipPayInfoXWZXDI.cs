/*
 * Product-code-"15" variant of the member payment entry point. It keeps the CustId passed to its
 * constructor. Each GetDBHelper call creates an XWZX helper over the connection string that
 * MELROVANConnHelper resolves for that CustId, so every payment lookup runs against that CustId's
 * database.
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
    public class VipPayInfoXWZXDI : AbsVipPayInfoDI
    {
        public VipPayInfoXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public string CustId { get; set; }
        public override AbsHelper GetDBHelper()
        {
            return Common.Imp.Sys.DB.AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
