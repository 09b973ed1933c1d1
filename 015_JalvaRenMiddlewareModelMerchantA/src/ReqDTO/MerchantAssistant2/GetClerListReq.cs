/*
 * Request for a list narrowed by a branch number and a ShowAll flag, both sent as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetClerListReq : BaseReq
    {
        public string BranchNo { get; set; }/*DDesk使用，其它branchNo=null,传0*/
        public string ShowAll { get; set; }/*Request端使用，0=不显示总经理，1=显示总经理*/
    }
}
