/*
 * Request uploading status for one sheet, naming sheet type, customer and branch, with the payload
 * carried in a Data string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class UploadAPIStatusReq : BaseReq
    {
        public string SheetNo { get; set; }
        public string SheetType { get; set; }
        public string CustId { get; set; }
        public string BranchNo { get; set; }
        public string Data { get; set; }
    }
}
