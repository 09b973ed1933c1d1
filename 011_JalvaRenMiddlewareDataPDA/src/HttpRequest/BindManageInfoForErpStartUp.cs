/*
 * Calls the cloud action BindManageInfoForErpStartUp, since the base Action uses the class name.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：ERP启动时绑定管理员
    /// </summary>
    public class BindManageInfoForErpStartUp : BaseHttpRequest
    {
        public BindManageInfoForErpStartUp(string branchKey) : base(branchKey)
        {
        }
    }
}
