/*
 * Gives the payable-list queries the default database helper; Create picks it for every product
 * code other than "15".
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PaymentDI
{
    public class GetPaymentListDefaultDI : AbsGetPaymentListDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
