/*
 * Request sending a sheet number and a SupId with detail lines. Each line is a plain string whose
 * inner format is not checked here.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class freashPrBill_insert_itemsupReq : BaseReq
    {
        public string SheetNo { get; set; }
        public string SupId { get; set; }
        public List<string> Details { get; set; }
    }
}
