/*
 * Request pairing a counter number with an operator id, both passed as plain strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetCounterGrantReq : BaseReq
    {
        public string CounterNo { get; set; }
        public string OperId { get; set; }
    }
}
