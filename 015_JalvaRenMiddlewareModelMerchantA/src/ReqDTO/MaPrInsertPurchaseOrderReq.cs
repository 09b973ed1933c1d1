/*
 * Carries a purchase order to insert, using the same receiving-note master and detail types that
 * MaPrInsertReceivingNoteReq sends.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 进货订单
    /// </summary>
    public class MaPrInsertPurchaseOrderReq : BaseReq
    {
        public MaTReceivingNoteMasterReq Master { get; set; }
        public List<MaTReceivingNoteDetailReq> Detail { get; set; }
    }
}
