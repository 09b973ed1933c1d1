/*
 * Runs both service address queries only after a token check, where StatusNo "-100" or "-15" lets
 * them continue and any other status is returned through Result.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.Data;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class PdaRestfulConfigLocal : Remote.PdaRestfulConfigRemote
    {
        public new Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.GetPDAServiceIPAndPort2(req);
        }

        public new Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            // Calls the parameterless overload, so once the token check passes, the request adds
            // nothing to this lookup. The second variant, by contrast, passes the request on to
            // the base class.
            return GetPDAServiceIPAndPort();
        }
    }
}
