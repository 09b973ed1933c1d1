using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.REST.Util
{
    /// <summary>
    /// StatusNo codes of the ERP-procedure, self-checkout and version-check entry points for a
    /// failed ReturnModel; each value is the ReturnEnum code of the same meaning.
    /// </summary>
    public enum ReturnStatusNo
    {
        /// <summary>
        /// An exception was caught: ReturnEnum.ThrowException.
        /// </summary>
        ExMsg = (int)ReturnEnum.ThrowException,

        /// <summary>
        /// A request parameter is missing or the procedure returned no usable result set:
        /// ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        melrovanPara = (int)ReturnEnum.SQLServerStoreLogicError,

        /// <summary>
        /// A required field of the request is empty: ReturnEnum.SQLServerStoreLogicError.
        /// </summary>
        RequestParamsError = (int)ReturnEnum.SQLServerStoreLogicError,

        /// <summary>
        /// The ERP refused the client version (check procedure answered 0): ReturnEnum.AuthFail.
        /// </summary>
        NoticeVerificationFailed = (int)ReturnEnum.AuthFail
    }
}
