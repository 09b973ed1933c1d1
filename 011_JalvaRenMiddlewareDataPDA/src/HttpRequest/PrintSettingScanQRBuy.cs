/*
 * Adds nothing beyond a constructor that forwards branchKey to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：扫码购打印设置
    /// </summary>
    public class PrintSettingScanQRBuy : BaseHttpRequest
    {
        public PrintSettingScanQRBuy(string branchKey) : base(branchKey)
        {
        }
    }
}
