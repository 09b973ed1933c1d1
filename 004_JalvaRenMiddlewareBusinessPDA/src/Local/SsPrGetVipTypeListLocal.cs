/*
 * Forwards the VIP type list query unchanged to SsPrGetVipTypeListRemote.GetList and returns its
 * stream.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.Data;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
   public class SsPrGetVipTypeListLocal: Remote.SsPrGetVipTypeListRemote
    {
       public new Stream GetList(SsPrGetVipTypeListRequest req)
       {
           return base.GetList(req);
       }
    }
}
