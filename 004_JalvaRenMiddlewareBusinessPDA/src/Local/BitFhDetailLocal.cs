/*
 * Checks the access token first and returns the check's own result through Result unless StatusNo
 * is "-100" or "-15". Otherwise it forwards the detail query to BitFhDetailRemote.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitFhDetailLocal : Remote.BitFhDetailRemote
    {
        public new Stream GetList(BitFhDetailRequest req)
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
