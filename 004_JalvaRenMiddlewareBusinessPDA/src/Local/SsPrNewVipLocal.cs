/*
 * Passes the new VIP request unchanged to SsPrNewVipRemote.Get and returns the resulting stream to
 * the caller.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.Data;

namespace JalvaRen.Middleware.Business.PDA.Local
{
   public class SsPrNewVipLocal: JalvaRen.Middleware.Business.PDA.Remote.SsPrNewVipRemote
    {
       public new Stream Get(SsPrNewVipRequest req)
       {
           return base.Get(req);
       }
    }
}
