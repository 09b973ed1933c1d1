namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取支付方式列表
    /// XML00004
    /// </summary>
    public class MaPrGetPaymentListReq:BaseReq
    {

    }
    /// <summary>
    /// 提供给【进销存模块】的支付类型列表
    /// </summary>
    public class GetPaymentListsPayReq : BaseReq
    {
    }
}
