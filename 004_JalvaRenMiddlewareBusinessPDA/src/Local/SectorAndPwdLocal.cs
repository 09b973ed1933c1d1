/*
 * Fetches sector and password data from SectorAndPwdRemote only when ValidateAccessToken gives
 * StatusNo "-100" or "-15". Any other token result is returned through Result instead.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SectorAndPwdLocal: Remote.SectorAndPwdRemote
    {
        public new Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }

            return base.GetSectorAndPwd(req);
        }
    }
}
