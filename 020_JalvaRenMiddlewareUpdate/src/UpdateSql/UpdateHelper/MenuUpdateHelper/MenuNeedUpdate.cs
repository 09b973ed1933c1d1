/*
 * Menu-path variant used when the server reports a newer script version. The constructor puts the
 * new VersionCode into the prompt. GetModelType switches the alert to a confirm style. On
 * confirmation, ToUpdateSql opens the update window with the download URL and ignores cmdId.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.MenuUpdateHelper
{
    public class MenuNeedUpdate : MenuUpdate
    {
        public CheckSqlVersionResModel VersionInfo { get; set; }

        private IUpdateWin CurrWin { get; set; }
        public MenuNeedUpdate(CheckSqlVersionResModel req, IUpdateWin win)
        {
            CurrWin = win;
            VersionInfo = req;
            Msg = "当前有新版本脚本:[" + VersionInfo.VersionCode + "]，是否进行更新";
        }

        public override void ToUpdateSql(int cmdId)
        {
            CurrWin.OpenWin(VersionInfo.DownLoadUrl);
        }

        public override void GetModelType(WinMsgAlertEx alert)
        {
            alert.SetConfirmModelType();
        }
    }
}
