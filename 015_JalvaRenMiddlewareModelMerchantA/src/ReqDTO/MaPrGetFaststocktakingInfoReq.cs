/*
 * Fetches one fast stocktaking sheet's information by its sheet number.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetFaststocktakingInfoReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
