/*
 * Forwards the bag item information query and the system config lookup by id unchanged to
 * ZzgConfigInfoRemote, with no token check.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class ZzgConfigInfoLocal: Remote.ZzgConfigInfoRemote
    {
        public new Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            return base.GetBagsiteminfo(req);
        }

        public new Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            return base.GetSysConfigById(req);
        }
    }
}
