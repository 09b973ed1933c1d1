/*
 * Checks the access token before each customer price query and only then hands the request to
 * BitCustPriceRemote.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitCustPriceLocal : Remote.BitCustPriceRemote
    {
        public new Stream GetList(BitCustPriceRequest req)
        {
            // Only StatusNo values "-100" and "-15" let the query continue. Any other status goes
            // back through Result, so base.GetList never runs.
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.GetList(req);
        }

        public new Stream GetListForMeltaZo(BitCustPriceRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.GetListForMeltaZo(req);
        }
    }
}
