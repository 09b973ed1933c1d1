/*
 * Extended item information lookup keyed by item number alone.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemInfoExtReq : BaseReq
    {
        public string ItemNo { get; set; }
    }
}
