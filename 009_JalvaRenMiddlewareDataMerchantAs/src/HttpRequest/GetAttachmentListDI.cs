/*
 * A shared Instance posts requests to the head-office API under the action name GetAttachmentList.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 附件列表
    /// </summary>
    public class GetAttachmentListDI : AbsHttpRequestDI
    {
        public static GetAttachmentListDI Instance { get; } = new GetAttachmentListDI();
    }
}
