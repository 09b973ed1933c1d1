/*
 * Forwards the user offline call, the online user list and the forced offline call unchanged to
 * UserLoginStatusRemote. The forced offline call takes an ApiAccessTokenRequest rather than a
 * login status request.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class UserLoginStatusLocal: Remote.UserLoginStatusRemote
    {
        public new Stream UserOffline(UserLoginStatusRequest req)
        {
            return base.UserOffline(req);
        }

        public new Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            return base.GetOnlineUserList(req);
        }

        public new Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            return base.ForceUserOffline(req);
        }
    }
}
