/*
 * Holds no logic; the constructor hands branchKey straight to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：更新TCP推送状态
    /// </summary>
    public class UpdateTcpStatus : BaseHttpRequest
    {
        public UpdateTcpStatus(string branchKey) : base(branchKey)
        {
        }
    }
}
