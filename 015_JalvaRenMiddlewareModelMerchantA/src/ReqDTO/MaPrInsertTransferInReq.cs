/*
 * Transfer-in request with one master and its detail lines, both null unless supplied.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrInsertTransferInReq : BaseReq
    {
        public MaTTransferInMasterReq Master { get; set; }

        public List<MaTTransferInDetailReq> Detail { get; set; }
    }
}
