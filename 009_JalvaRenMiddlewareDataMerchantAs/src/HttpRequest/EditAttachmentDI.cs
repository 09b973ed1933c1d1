/*
 * A shared Instance posts requests to the head-office API under the action name EditAttachment.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 修改附件
    /// </summary>
    public class EditAttachmentDI : AbsHttpRequestDI
    {
        public static EditAttachmentDI Instance { get; } = new EditAttachmentDI();
    }
}
