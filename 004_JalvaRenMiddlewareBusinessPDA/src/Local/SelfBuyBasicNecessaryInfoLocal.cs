/*
 * Passes the self-buy basic information request unchanged to SelfBuyBasicNecessaryInfoRemote and
 * returns its stream, with no token check.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SelfBuyBasicNecessaryInfoLocal : Remote.SelfBuyBasicNecessaryInfoRemote
    {
        public new Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            return base.GetSelfBuyBasicNecessaryInfo(req);
        }
    }
}
