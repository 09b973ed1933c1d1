/*
 * Forwards both pay-account queries, the standard one and the self-buy one, to the base class
 * unchanged, with no access-token check.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class PayAccountLocal : PayAccountRemote
    {
        public Stream GetPayAccount(PayAccountRequest req)
        {
            return base.GetPayAccount(req);
        }
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            return base.GetPayAccountSelfBuy(req);
        }
    }
}
