/*
 * A shared Instance posts requests to the head-office API under the action name SectorAndPwd.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 总部的部门与密码设置
    /// </summary>
    public class SectorAndPwdDI : AbsHttpRequestDI
    {
        public static SectorAndPwdDI Instance { get; } = new SectorAndPwdDI();
    }
}
