/*
 * PDA configuration request filtered by a customer id and a branch number, both held as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class PdaRestfulConfigReq : BaseReq
    {
        /// <summary>
        /// 授权车队ID
        /// </summary>
        public string CustId { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
    }
}
