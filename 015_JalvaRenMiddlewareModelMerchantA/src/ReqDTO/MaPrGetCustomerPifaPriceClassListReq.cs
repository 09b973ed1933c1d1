/*
 * Declares no fields of its own, so the request is just the inherited `BaseReq` values.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCustomerPifaPriceClassListReq : BaseReq
    {

    }
}
