/*
 * Item barcode list query that carries only a row version besides the `BaseReq` fields.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemBarcodeListReq : BaseReq
    {
        public string RowVersion { get; set; }
    }
}
