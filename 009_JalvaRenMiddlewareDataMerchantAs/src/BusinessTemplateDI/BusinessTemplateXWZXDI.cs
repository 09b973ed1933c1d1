/*
 * Binds the template queries to a per-customer database. GetDBHelper resolves the connection
 * string for the stored CustId through MELROVANConnHelper on each call and builds an XWZX helper
 * from it, so CustId must be set before any query runs.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI
{
    public class BusinessTemplateXWZXDI : AbsBusinessTemplateDI
    {
        public string CustId { get; set; }
        public BusinessTemplateXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            var xwConnStr = MELROVANConnHelper.Create(CustId).GetConnectStr();
            return AbsHelper.CreateXWZXDBHelper(xwConnStr);
        }
    }
}
