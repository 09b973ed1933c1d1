/*
 * Request sending a single lowercase type string alongside the BaseReq fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemStatusReq : BaseReq
    {
        public string type { get; set; }
    }
}
