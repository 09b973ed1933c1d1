/*
 * Puts the same token gate in front of each of the three transfer operations (upload, master list
 * and detail list) before they reach TransferRequestRemote. Each method validates the access token
 * of its own request type.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class TransferRequestLocal : Remote.TransferRequestRemote
    {
        public new Stream Upload(TransferRequestRequest req)
        {
            // The upload is attempted only for StatusNo "-100" or "-15". Any other status is
            // returned through Result, so a failed check writes nothing. The two list queries
            // below follow the same rule.
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.Upload(req);
        }

        public new Stream GetMasterList(TransferRequestMasterRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.GetMasterList(req);
        }

        public new Stream GetDetailList(TransferRequestDetailRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }
            return base.GetDetailList(req);
        }
    }
}
