/*
 * Menu-path base that turns the server check into a user prompt. Create returns MenuNeedUpdate
 * when IsNeedUpdate is true, and MenuNoNeedUpdate otherwise. BeginUpdateSql shows Msg in a modal
 * alert and lets the subclass style it through GetModelType. It calls ToUpdateSql(0) only when the
 * user confirms.
 */
using System;
using System.Windows;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Update.Upgrade;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.MenuUpdateHelper
{
    public class MenuUpdate:AbsUpdate
    {
        public string Msg { get; set; }

        public static AbsUpdate Create(IUpdateWin win)
        {
            var res = GetYunShangSqlVersionInfo();
            if (res.IsNeedUpdate)
            {
                return new MenuNeedUpdate(res,win);
            }
            return new MenuNoNeedUpdate();
        }

        public override bool BeginUpdateSql()
        {
            // Dispatcher.Invoke runs the dialog on the WPF UI thread and blocks the caller until
            // the dialog closes, so callers on other threads can use this.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var alert = new WinMsgAlertEx("提示", Msg, true) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow };
                GetModelType(alert);
                alert.ShowDialog();
                if (alert.ResVal)//点击确认按钮
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BeginUpDateSql", "alert.ResVal CommUpgrade，BeginUpgrade");
                    ToUpdateSql(0);
                }
            }));

            return true;
        }

        public virtual void ToUpdateSql(int cmdId)
        {
            
        }

        public virtual void GetModelType(WinMsgAlertEx alert)
        {
            
        }
    }
}
