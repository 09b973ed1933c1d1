/*
 * Forwards the recheck status refresh unchanged to SsPrRefreshRecheckStatusRemote.Process, with no
 * token check in this layer.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.Data;

namespace JalvaRen.Middleware.Business.PDA.Local
{
   public class SsPrRefreshRecheckStatusLocal: JalvaRen.Middleware.Business.PDA.Remote.SsPrRefreshRecheckStatusRemote
    {
       public new Stream Process(SsPrRefreshRecheckStatusRequest req)
       {
           return base.Process(req);
       }
    }
}
