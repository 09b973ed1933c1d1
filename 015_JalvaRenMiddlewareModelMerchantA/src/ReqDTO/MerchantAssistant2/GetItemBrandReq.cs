/*
 * Request that adds no fields to those inherited from BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemBrandReq : BaseReq
    {
    }
}
