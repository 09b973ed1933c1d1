using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// StatusNo code of the stocktaking entry points for a failed ReturnModel.
    /// </summary>
    public enum SysErrorCode
    {
        /// <summary>
        /// An exception or a refused request: ReturnEnum.ThrowException.
        /// </summary>
        SystemErr = (int)ReturnEnum.ThrowException
    }
}
