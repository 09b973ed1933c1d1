namespace JalvaRen.Middleware.Model.MerchantAssistant
{
    /// <summary>
    /// StatusNo codes of the stock, report and member-deposit entry points for a failed
    /// ReturnModel.
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// 失败: an exception or a refused request; same code as ReturnEnum.ThrowException.
        /// </summary>
        失败 = -9,

        /// <summary>
        /// 过程返回结果集异常: the procedure returned no usable result set; same code as
        /// ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        过程返回结果集异常 = -16,

        /// <summary>
        /// 请求参数不存在: a required request parameter is missing; the same business-failure code.
        /// </summary>
        请求参数不存在 = -16
    }
}
