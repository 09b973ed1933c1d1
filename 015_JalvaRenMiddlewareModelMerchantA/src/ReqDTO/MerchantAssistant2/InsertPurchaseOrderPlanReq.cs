/*
 * Request bundling one MaTReceivingNoteMasterReq header with a list of MaTReceivingNoteDetailReq
 * rows.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class InsertPurchaseOrderPlanReq : BaseReq
    {
        public MaTReceivingNoteMasterReq Master { get; set; }
        public List<MaTReceivingNoteDetailReq> Detail { get; set; }
    }

}
