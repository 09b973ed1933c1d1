/*
 * Sales ticket order request with one master and its detail lines, both null unless supplied.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrInsertTicketOrderReq : BaseReq
    {
        public List<MaTSalesTicketDetail> Detail { get; set; }
        public MaTSalesTicketMaster Master { get; set; }
        
    }
}
