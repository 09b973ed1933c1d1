/*
 * Holds no logic of its own; its constructor passes branchKey unchanged to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：上传自助收银设置
    /// </summary>
    public class ZiZhuShouYin : BaseHttpRequest
    {
        public ZiZhuShouYin(string branchKey) : base(branchKey)
        {
        }
    }
}
