/*
 * Request sending a branch number with a list of detail lines, each held as a plain string.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class freashPrBill_insert_itemstockReq : BaseReq
    {
        public string BranchNo { get; set; }
        public List<string> Details { get; set; }
    }
}
