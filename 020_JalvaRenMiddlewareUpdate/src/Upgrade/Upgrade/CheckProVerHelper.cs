/*
 * Compares the configured product code pair with the business database through BusinessFactory. On
 * a mismatch it logs the pair and opens the given window. Any exception during the check is logged
 * and treated like a match, so startup continues as normal.
 */
using System;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Update.Upgrade.Upgrade
{
    /// <summary>
    /// 检查配置的产品与业务库的产品类型是否一致
    /// </summary>
    public class CheckProVerHelper
    {
        /// <summary>
        /// Instances come only from Create.
        /// </summary>
        private CheckProVerHelper() { }

        public static CheckProVerHelper Create()
        {
            return new CheckProVerHelper();
        }

        /// <summary>
        /// 不一致时打开窗体并返回true(启动交给窗体的BeginMain回调)；一致或检查失败时返回false
        /// </summary>
        public bool CheckConfigVersion(ICheckProVerWin win)
        {
            try
            {
                var product = SystemSetConfigHelper.Current.SystemSetModel.Product;
                // A true result means the configured product matches the database, so no window is
                // opened.
                if (BusinessFactory.CreateBusinessBase().CheckConfigVersion(product.Code, product.CodeExt))
                {
                    return false;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CheckProVerHelper", string.Format("产品类型与业务库不匹配，Code:{0},CodeExt:{1}", product.Code, product.CodeExt));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "CheckProVerHelper CheckConfigVersion", ex.Message + ex.StackTrace);
                return false;
            }
            // Reached only on a mismatch, and win must be non-null here. If a subclass doesn't
            // override OpenWin, nothing is shown, yet the caller still gets true.
            win.OpenWin();
            return true;
        }
    }
}
