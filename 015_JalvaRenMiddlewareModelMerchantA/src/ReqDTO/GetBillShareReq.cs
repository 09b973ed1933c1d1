/*
 * Request carrying one sheet number, on top of the fields inherited from BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class GetBillShareReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
