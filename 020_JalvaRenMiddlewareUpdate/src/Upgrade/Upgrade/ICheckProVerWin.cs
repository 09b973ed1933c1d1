/*
 * Base for the mismatch window: CheckProVerHelper calls OpenWin, and BeginMain holds the callback
 * for continuing startup.
 */
using System;

namespace JalvaRen.Middleware.Update.Upgrade.Upgrade
{
    /// <summary>
    /// 产品版本不匹配时显示的窗体接口
    /// </summary>
    public abstract class ICheckProVerWin
    {
        /// <summary>
        /// 窗体处理完后重新启动主流程
        /// </summary>
        public Action BeginMain { get; set; }

        public virtual void OpenWin()
        {

        }
    }
}
