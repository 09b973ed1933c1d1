/*
 * Forwards the card balance query unchanged to SsPrDvippayRemote.GetCardBalanch and returns the
 * resulting stream.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.Data;

namespace JalvaRen.Middleware.Business.PDA.Local
{
   public class SsPrDvippayLocal: Remote.SsPrDvippayRemote
    {
       public new Stream GetCardBalanch(GetCardbalanchReq req)
       {
       return base.GetCardBalanch(req);
       }

    }
}
