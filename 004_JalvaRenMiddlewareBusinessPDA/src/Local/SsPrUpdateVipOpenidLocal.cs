/*
 * Updates a VIP openid through SsPrUpdateVipOpenidRemote only after the token check returns
 * StatusNo "-100" or "-15". Any other status comes back through Result and no update is made.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrUpdateVipOpenidLocal : JalvaRen.Middleware.Business.PDA.Remote.SsPrUpdateVipOpenidRemote
    {
        public new Stream Update(SsPrUpdateVipOpenidRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }

            return base.Update(req);
        }
    }
}
