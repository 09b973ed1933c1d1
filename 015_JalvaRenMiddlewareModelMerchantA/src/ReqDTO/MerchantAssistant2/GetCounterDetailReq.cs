/*
 * Request for one counter's details, identified only by its counter number string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetCounterDetailReq : BaseReq
    {
        public string CounterNo { get; set; }
    }
}
