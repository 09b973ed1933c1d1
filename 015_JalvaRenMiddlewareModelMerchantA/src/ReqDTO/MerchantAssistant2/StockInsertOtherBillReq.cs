/*
 * Request pairing one MaTSalesTicketMaster header with its list of MaTSalesTicketDetail lines.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockInsertOtherBillReq : BaseReq
    {
      public MaTSalesTicketMaster Master  { get; set;}
      public List<MaTSalesTicketDetail> Detail { get; set; }
    }
}
