/*
 * Request naming a userId, a branch number and a CardSource, all sent as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class VipCzSuitReq : BaseReq
    {
        public string userId { get; set; }
        public string BranchNo { get; set; }
        public string CardSource { get; set; }
    }
}
