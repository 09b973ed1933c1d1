/*
 * Base type whose virtual OpenWin takes a download URL and does nothing by default.
 */
namespace JalvaRen.Middleware.Update.UpdateSql
{
    /// <summary>
    /// 显示窗体接口
    /// </summary>
    public abstract class IUpdateWin
    {
        public virtual void OpenWin(string DownloadUrl)
        {
            
        }
    }
}
