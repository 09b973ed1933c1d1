using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// StatusNo code of the counter and fresh-produce entry points for a failed ReturnModel.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 业务逻辑错误: ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        业务逻辑错误 = (int)ReturnEnum.SQLServerStoreLogicError
    }
}
