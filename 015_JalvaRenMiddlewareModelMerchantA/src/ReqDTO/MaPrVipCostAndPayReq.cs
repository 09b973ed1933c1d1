/*
 * Bundles one card spending record, a list of further spending records and a point-of-sale record.
 * All three start as new instances, so none of them is null right after construction.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrVipCostAndPayReq : BaseReq
    {

        public MaPrInsertVipCostReq MaPrInsertVipCostModel { get; set; } = new MaPrInsertVipCostReq();

        public List<MaPrInsertVipCostReq> MaPrInsertVipCostList { get; set; } = new List<MaPrInsertVipCostReq>();
        public MaPrInsertPosSaleReReq MaPrInsertPosSaleModel { get; set; } = new MaPrInsertPosSaleReReq();

    }
}
