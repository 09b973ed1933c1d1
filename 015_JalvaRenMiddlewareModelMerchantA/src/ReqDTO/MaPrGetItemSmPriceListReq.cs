/*
 * Supermarket price list query scoped to one branch, with a row version.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemSmPriceListReq : BaseReq
    {
        public string RowVersion { get; set; }

        public string BranchNo { get; set; }
    }
}
