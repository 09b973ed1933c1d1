using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPr;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI
{
    /// <summary>
    /// Uses the shared default database; no customer-specific connection is resolved here.
    /// </summary>
    public class DeliveryDefaultDI : AbsDeliveryDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Delivery access for a customer-specific database chosen by CustId.
    /// </summary>
    public class DeliveryXWZXDI : AbsDeliveryDI
    {
        public string CustId { get; set; }
        public DeliveryXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is resolved from CustId on every call, so changing CustId
            // retargets later calls.
            var xwConnStr = MELROVANConnHelper.Create(CustId).GetConnectStr();
            return AbsHelper.CreateXWZXDBHelper(xwConnStr);
        }
    }
}
