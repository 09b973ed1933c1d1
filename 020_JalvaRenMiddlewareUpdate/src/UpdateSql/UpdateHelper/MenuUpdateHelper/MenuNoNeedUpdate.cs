/*
 * Menu-path variant that only shows an up-to-date message; both hooks are empty, so confirming the
 * alert changes nothing.
 */
using JalvaRen.Middleware.Common.Component.UI.Control;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.MenuUpdateHelper
{
    public class MenuNoNeedUpdate:MenuUpdate
    {
        public MenuNoNeedUpdate()
        {
            Msg = "当前脚本已经是最新版本，不需要升级了";
        }

        public override void ToUpdateSql(int cmdId)
        {

        }

        public override void GetModelType(WinMsgAlertEx alert)
        {

        }
    }
}
