/*
 * Declares no members of its own; its one constructor forwards branchKey unchanged to
 * BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：登记助手版本
    /// </summary>
    public class InsertOrUpdateZhushouVersion : BaseHttpRequest
    {
        public InsertOrUpdateZhushouVersion(string branchKey) : base(branchKey)
        {
        }
    }
}
