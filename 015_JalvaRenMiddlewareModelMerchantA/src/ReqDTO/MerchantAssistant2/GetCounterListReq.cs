/*
 * Request with no fields of its own; everything it sends comes from BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetCounterListReq:BaseReq
    {
    }
}
