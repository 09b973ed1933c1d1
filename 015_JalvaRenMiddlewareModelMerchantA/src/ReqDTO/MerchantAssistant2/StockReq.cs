/*
 * Empty class with no base type or members, so it carries nothing.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class StockReq
    {
    }
}
