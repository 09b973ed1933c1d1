/*
 * Wraps the base purchase-order master GetList in a token check. The query continues only for
 * status "-100" or "-15"; otherwise Result turns the validation error into the response.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class CotPurchaseOrderMasterLocal : CotPurchaseOrderMasterRemote
    {
        public Stream GetList(CotPurchaseOrderMasterRequest req)
        {
            var error = ValidateAccessToken(req.access_token);
            if (error.StatusNo != "-100" && error.StatusNo != "-15")
            {
                return Result(error);
            }
            return base.GetList(req);
        }
    }
}
