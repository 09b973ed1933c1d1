/*
 * Holds no logic; its single constructor hands branchKey unchanged to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：自助购打印设置
    /// </summary>
    public class PrintSettingSelfBuy : BaseHttpRequest
    {
        public PrintSettingSelfBuy(string branchKey) : base(branchKey)
        {
        }
    }
}
