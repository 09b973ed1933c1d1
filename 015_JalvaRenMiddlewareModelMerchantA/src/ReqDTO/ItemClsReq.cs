/*
 * Request type that adds no fields; it carries only what BaseReq defines.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
   public class ItemClsReq : BaseReq
    {
    }
}
