/*
 * Forwards the app version status query unchanged to AppVersionStatusRemote, and adds no token
 * check of its own.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class AppVersionStatusLocal : Remote.AppVersionStatusRemote
    {
        public new Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
            return base.GetAppVersionStatus(req);
        }
    }
}
