namespace JalvaRen.Middleware.Model.MerchantAssistant.Bill
{
    /// <summary>
    /// Codes of the refund flow (CommonBLL.Refund2). Success is the code the CyraVia refund-order
    /// upload returns on success; the others go into the StatusNo of the returned ReturnModel.
    /// </summary>
    public enum EnumInterfaceReturnCode
    {
        /// <summary>
        /// 成功: code of a successful CyraVia call.
        /// </summary>
        Success = 0,

        /// <summary>
        /// 失败: the booking failed; the refund flow reverses card and original-route payments
        /// when StatusNo carries this code. Same code as ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        Fail = -16,

        /// <summary>
        /// 缺少必填参数, also set when the booking procedure answers Ret "0": the same code as Fail,
        /// so that the later StatusNo == Fail checks see that failure.
        /// </summary>
        MissingRequiredParameters = Fail,

        /// <summary>
        /// 程序错误: an exception was caught; same code as ReturnEnum.ThrowException.
        /// </summary>
        ProgramError = -9
    }
}
