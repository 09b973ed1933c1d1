/*
 * Request sending one MaTSalesTicketMaster header together with a list of MaTSalesTicketDetail
 * lines.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockInsertReportBadBillReq : BaseReq
    {
      public MaTSalesTicketMaster Master  { get; set;}
      public List<MaTSalesTicketDetail> Detail { get; set; }
    }
}
