/*
 * Runs order-status updates and existence checks on the default database by passing the request
 * and a fresh default helper to AbsUpdateWPTOrderHelper.Create, whose result does the actual work.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;

namespace JalvaRen.Middleware.Data.MerchantAssistant.WPTDI
{
    public class WPTDefaultDI : AbsWPTDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override void UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            AbsUpdateWPTOrderHelper.Create(req, GetDBHelper()).UpdateWPTOrderStatus();
        }
        public override bool CheckWPTOrderExist(UpdateWPTOrderStatusReq req)
        {
            return AbsUpdateWPTOrderHelper.Create(req, GetDBHelper()).CheckWPTOrderExist(req);
        }
    }
}
