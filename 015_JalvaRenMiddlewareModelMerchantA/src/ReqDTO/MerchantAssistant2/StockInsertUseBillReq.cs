/*
 * Request carrying a MaTSalesTicketMaster header and its MaTSalesTicketDetail lines as one body.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockInsertUseBillReq : BaseReq
    {
      public MaTSalesTicketMaster Master  { get; set;}
      public List<MaTSalesTicketDetail> Detail { get; set; }
    }
}
