/*
 * Empty class with no fields and no declared base type.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class FreashReq
    {
    }
}
