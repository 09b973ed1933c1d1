/*
 * Request for the sub-numbers of one item, identified by its item number.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemSubnoListReq : BaseReq
    {
        public string ItemNo { get; set; }
    }
}
