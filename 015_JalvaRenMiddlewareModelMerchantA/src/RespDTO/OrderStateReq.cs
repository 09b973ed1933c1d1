/*
 * Order-state query that names a single sheet number on top of the inherited `BaseReq` fields.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class OrderStateReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
