namespace JalvaRen.Middleware.Model.MerchantAssistant.SharedDTO
{
    /// <summary>
    /// StatusNo codes that the price-adjustment and purchase-order entry points put on a failed
    /// ReturnModel.
    /// </summary>
    public enum SystemStatusCodeEnum
    {
        /// <summary>
        /// 异常: an exception was caught; same code as ReturnEnum.ThrowException.
        /// </summary>
        Exception = -9
    }
}
