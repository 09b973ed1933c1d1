/*
 * Pairs a request that carries a Msg payload and a DupleKey with a reply holding only a Msg
 * string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class UploadWCFStatusReq : BaseReq
    {
        public string Msg { get; set; }/*XML对象*/
        public string DupleKey { get; set; }
    }

    public class UploadWCFStatusResp
    {
        public string Msg { get; set; }
    }
}
