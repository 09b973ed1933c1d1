using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// StatusNo code of the ticket and customer-price entry points for a failed ReturnModel.
    /// </summary>
    public enum ReturnNo
    {
        /// <summary>
        /// An exception in the business layer: ReturnEnum.ThrowException.
        /// </summary>
        BLL异常错误 = (int)ReturnEnum.ThrowException
    }
}
