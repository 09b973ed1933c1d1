/*
 * Request for item classes, adding only an operator id string to BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemClsList2Req : BaseReq
    {
        public string OperId { get; set; }
    }
}
