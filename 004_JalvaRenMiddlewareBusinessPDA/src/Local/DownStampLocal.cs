/*
 * Forwards both row-version queries to the base class with no access-token check. It also exposes
 * one shared instance through the Instance property.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class DownStampLocal : DownStampRemote
    {
        private static DownStampLocal instanse;
        public static DownStampLocal Instance
        {
            // The shared instance is created on the first read of Instance and reused by every
            // later read.
            get { if (instanse == null) instanse = new DownStampLocal(); return instanse; }
        }

        public Stream GetRowVersion(DownStampRequset req)
        {
            return base.GetRowVersion(req);
        }

        public Stream GetRowVersion2(DownStampRequset2 req)
        {
            return base.GetRowVersion2(req);
        }
    }
}
