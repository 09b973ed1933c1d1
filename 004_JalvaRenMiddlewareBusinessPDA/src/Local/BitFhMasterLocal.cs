/*
 * Runs the master list query on BitFhMasterRemote only if the token check returns StatusNo "-100"
 * or "-15". Any other status is sent back to the caller through Result.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitFhMasterLocal : Remote.BitFhMasterRemote
    {
        public new Stream GetList(BitFhMasterRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }

            return base.GetList(req);
        }
    }
}
