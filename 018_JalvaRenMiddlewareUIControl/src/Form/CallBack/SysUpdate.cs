/*
 * Runs the menu-style script update through AbsUpdate, with SqlUpdateCom as its window, and logs
 * any exception; the return value is always false.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using System;

namespace JalvaRen.Middleware.UI.Control.Form.CallBack
{
    /// <summary>
    /// 启动时弹窗方式的更新(程序升级之后)：云端有新的脚本版本(General/CheckSqlVersion)时提示并用SQLUpdateForm更新脚本。
    /// 脚本更新不需要重启，所以总是返回false，启动继续
    /// </summary>
    public class SysUpdate : IUpgrade
    {
        public override bool BeginUpgrade()
        {
            try
            {
                // Any exception from creating or running the updater is logged and swallowed here,
                // so BeginUpgrade still returns false after a failed script update.
                AbsUpdate.Create(new SqlUpdateCom(), UpdateSoruce.Menu).BeginUpdateSql();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "SysUpdate BeginUpgrade", ex);
            }
            return false;
        }
    }
}
