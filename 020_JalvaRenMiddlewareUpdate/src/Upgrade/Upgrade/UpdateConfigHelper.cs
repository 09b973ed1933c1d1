/*
 * Runs up to two IUpgrade steps in order and stops at the first one that reports it took over
 * startup. Each step's result is logged. A null step is skipped, and a step that throws is logged
 * and treated as false, so the next step or normal startup still runs.
 */
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Update.Upgrade.Upgrade
{
    /// <summary>
    /// 启动时的更新：先程序升级，再弹窗方式的更新
    /// </summary>
    public class UpdateConfigHelper
    {
        private UpdateConfigParm _parm;

        private UpdateConfigHelper(UpdateConfigParm parm)
        {
            // A null parm becomes an empty one, so BeginUpdateConfig then returns false without
            // running any upgrade.
            _parm = parm ?? new UpdateConfigParm();
        }

        public static UpdateConfigHelper Create(UpdateConfigParm parm)
        {
            return new UpdateConfigHelper(parm);
        }

        /// <summary>
        /// 开始更新；返回true表示更新已接管启动(本次启动到此为止)
        /// </summary>
        public bool BeginUpdateConfig()
        {
            // For example, if UpgradeObj returns true, UpgradeObjPopWin never runs. If it returns
            // false or throws, the pop-window step decides the result.
            if (BeginUpgrade(_parm.UpgradeObj, "UpgradeObj"))
            {
                return true;
            }
            return BeginUpgrade(_parm.UpgradeObjPopWin, "UpgradeObjPopWin");
        }

        private bool BeginUpgrade(Business.Data.Interface.IUpgrade upgrade, string name)
        {
            if (upgrade == null)
            {
                return false;
            }
            try
            {
                bool res = upgrade.BeginUpgrade();
                // name only labels the log line.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateConfigHelper", string.Format("UpdateConfigHelper，{0}:{1}", name, res));
                return res;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "UpdateConfigHelper BeginUpdateConfig", name + ":" + ex.Message + ex.StackTrace);
                return false;
            }
        }
    }
}
