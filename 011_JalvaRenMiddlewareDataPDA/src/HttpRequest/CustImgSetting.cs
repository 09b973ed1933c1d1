/*
 * Calls the cloud action CustImgSetting, since the base Action uses the class name.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：门店图片设置
    /// </summary>
    public class CustImgSetting : BaseHttpRequest
    {
        public CustImgSetting(string branchKey) : base(branchKey)
        {
        }
    }
}
