/*
 * Product-code-"15" variant: keeps the constructor's CustId and, on each GetDBHelper call, builds
 * an XWZX helper from the connection string MELROVANConnHelper resolves for that CustId.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SystemDI
{
    public class SystemXWZXDI : AbsSystemDI
    {
        public SystemXWZXDI(string CustId)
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
