/*
 * Passes unbinding and app-user listing through to AppUserRemote with the request unchanged.
 * Because both methods hide the base ones with new, they run only when called through an
 * AppUserLocal reference.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class AppUserLocal : Remote.AppUserRemote
    {
        public new Stream Unbind(UnbindRequest req)
        {
            return base.Unbind(req);
        }

        public new Stream GetAppUserList(AppUserRequest req)
        {
            return base.GetAppUserList(req);
        }
    }
}
