/*
 * Forced-upgrade prompt: the shared pop-up flow, with the alert switched to its force mode before
 * it is shown.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using System.Windows;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class ForceUpgrade : NeadPopWinUpgrade
    {
        public override void GetModelType(WinMsgAlertEx alert)
        {
            alert.SetForceModelType();
        }
    }
}
