/*
 * A shared Instance posts requests to the head-office API under the action name
 * GetAttachmentDetail.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 附件明细
    /// </summary>
    public class GetAttachmentDetailDI : AbsHttpRequestDI
    {
        public static GetAttachmentDetailDI Instance { get; } = new GetAttachmentDetailDI();
    }
}
