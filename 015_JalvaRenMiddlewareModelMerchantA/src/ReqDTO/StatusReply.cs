namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Three-field reply that the duplex resolver serializes when a call fails or names no known
    /// method: success flag, status number, message. The names are those of ReturnModel
    /// (Success, StatusNo, Message), so the caller reads this reply like any other.
    /// </summary>
    public class StatusReply<T1, T2, T3>
    {
        public StatusReply(T1 success, T2 statusNo, T3 message)
        {
            this.Success = success;
            this.StatusNo = statusNo;
            this.Message = message;
        }

        public T1 Success { get; }

        public T2 StatusNo { get; }

        public T3 Message { get; }
    }
}
