/*
 * Optional-upgrade prompt: the shared pop-up flow, with the alert switched to its confirm mode
 * before it is shown.
 */
using JalvaRen.Middleware.Common.Component.UI.Control;

namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// 选择升级
    /// </summary>
    public class ChoiceUpgrade : NeadPopWinUpgrade
    {
        public override void GetModelType(WinMsgAlertEx alert)
        {
            alert.SetConfirmModelType();
        }
    }
}
