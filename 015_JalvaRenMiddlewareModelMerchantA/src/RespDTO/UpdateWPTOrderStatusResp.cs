namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// UpdateWPTOrderStatus
    /// </summary>
    public class UpdateWPTOrderStatusResp
    {
    }
}
