/*
 * Declares no members of its own; the constructor forwards branchKey to the BaseHttpRequest
 * constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：扇区与密码
    /// </summary>
    public class SectorAndPwd : BaseHttpRequest
    {
        public SectorAndPwd(string branchKey) : base(branchKey)
        {
        }
    }
}
