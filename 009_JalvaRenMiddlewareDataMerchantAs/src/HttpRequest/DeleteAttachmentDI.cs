/*
 * A shared Instance posts requests to the head-office API under the action name DeleteAttachment.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 删除附件
    /// </summary>
    public class DeleteAttachmentDI : AbsHttpRequestDI
    {
        public static DeleteAttachmentDI Instance { get; } = new DeleteAttachmentDI();
    }
}
