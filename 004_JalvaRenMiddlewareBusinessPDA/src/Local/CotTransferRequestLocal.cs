using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    /// <summary>
    /// Checks the access token before each of the two base transfer-request queries, the master
    /// list and the detail list. Each call reaches the base only when validation reports "-100" or
    /// "-15".
    /// </summary>
    public class CotTransferRequestLocal : CotTransferRequestRemote
    {
        public Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            var error = ValidateAccessToken(req.access_token);
            // Any other status ends the call here, and the validation error itself becomes the
            // returned stream.
            if (error.StatusNo != "-100" && error.StatusNo != "-15")
            {
                return Result(error);
            }
            return base.GetCotTransferMasterList(req);
        }

        public Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            var error = ValidateAccessToken(req.access_token);
            if (error.StatusNo != "-100" && error.StatusNo != "-15")
            {
                return Result(error);
            }
            return base.GetCotTransferDetailList(req);
        }
    }
}
