namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取系统参数列表
    /// </summary>
    public class MaPrGetSystemListReq : BaseReq
    {

    }
}
