/*
 * Immutable three-field reply: the constructor sets Success, StatusNo and Message once and the
 * get-only properties expose them, while the generic parameters let each field take any type.
 */
namespace JalvaRen.Middleware.Model.PDA.Model
{
    /// <summary>
    /// 双工通道的三字段应答：成功标志、状态号、信息（字段名同 ReturnModel）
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
