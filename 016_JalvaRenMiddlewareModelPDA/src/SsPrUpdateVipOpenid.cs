/*
 * Carries only the procedure's ret and msg outputs; no other data is returned.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 会员绑定openid结果（ss_pr_update_vip_openid 的输出参数）
    /// </summary>
    public class SsPrUpdateVipOpenid
    {
        public string ret { get; set; }
        public string msg { get; set; }
    }
}
