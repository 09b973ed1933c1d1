/*
 * Request that adds only an operator id string to the BaseReq fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetSupInfoReq : BaseReq
    {
        public string OperId { get; set; }
    }
}
