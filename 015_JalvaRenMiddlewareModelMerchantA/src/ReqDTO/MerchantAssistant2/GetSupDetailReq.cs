/*
 * Request for one record's details, keyed only by the SupId string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetSupDetailReq : BaseReq
    {
        public string SupId { get; set; }
    }
}
