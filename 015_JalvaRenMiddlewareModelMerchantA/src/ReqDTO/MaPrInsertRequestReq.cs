/*
 * Bundles one master record and a list of detail rows into a single BaseReq payload to insert.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 要货单
    /// </summary>
    public class MaPrInsertRequestReq : BaseReq
    {
        public MaTRequestMasterReq Master { get; set; }
        public List<MaTRequestDetailReq> Detail { get; set; }
    }
}
