namespace JalvaRen.Middleware.Model.MerchantAssistant
{
    /// <summary>
    /// StatusNo codes of the order-and-cost entry points for a failed ReturnModel.
    /// </summary>
    public enum ReturnCode
    {
        /// <summary>
        /// 业务异常: the request or the procedure refused the work, without an exception; same code
        /// as ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        BusinessException = -16,

        /// <summary>
        /// 内部错误: an exception was caught; same code as ReturnEnum.ThrowException.
        /// </summary>
        InternalError = -9
    }
}
