/*
 * Passes client information listing and upload straight to BitClientInfoRemote. Since they hide
 * the base methods with new, which one runs depends on the reference type.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitClientInfoLocal : JalvaRen.Middleware.Business.PDA.Remote.BitClientInfoRemote
    {
        public new Stream GetList(BitClientInfoRequest req)
        {
            return base.GetList(req);
        }

        public new Stream Upload(BitClientInfo_InsertRequest req)
        {
            return base.Upload(req);
        }
    }
}
