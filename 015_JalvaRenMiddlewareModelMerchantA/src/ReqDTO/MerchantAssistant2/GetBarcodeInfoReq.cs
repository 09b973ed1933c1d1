/*
 * Request sending a barcode text together with an accompanying Pwd string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetBarcodeInfoReq : BaseReq
    {
        public string Barcode { get; set; }
        public string Pwd { get; set; }
    }
}
