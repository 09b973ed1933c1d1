/*
 * Transfer-out request with one master and its detail lines, both null unless supplied.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrInsertTransferOutReq : BaseReq
    {
        public MaTTransferOutMasterReq Master { get; set; }

        public List<MaTTransferOutDetailReq> Detail { get; set; }
    }
}
