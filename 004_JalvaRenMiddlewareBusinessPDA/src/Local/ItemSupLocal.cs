/*
 * Forwards the supplier item count and list queries unchanged to ItemSupRemote, with no token
 * check.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class ItemSupLocal : Remote.ItemSupRemote
    {
        public new Stream GetCount(ItemSupCountRequest req)
        {
            return base.GetCount(req);
        }

        public new Stream GetList(ItemSupRequest req)
        {
            return base.GetList(req);
        }
    }
}
