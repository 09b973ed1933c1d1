/*
 * Request narrowed by a single VipNo string, on top of BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetVipListReq : BaseReq
    {
        public string VipNo { get; set; }
    }
}
