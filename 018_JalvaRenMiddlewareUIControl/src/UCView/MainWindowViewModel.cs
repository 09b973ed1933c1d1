/*
 * Supplies the main window's bindable texts. At construction it loads the SQL script version and,
 * when one is found, builds the version label from it. HasUploadLogMenu is a plain notifying
 * property set from outside.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Update.UpdateSql;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class MainWindowViewModel : BaseViewModel
    {
        /*显示上传菜单栏的日至信息*/
        private string _HasUploadLogMenu;
        public string HasUploadLogMenu
        {
            get { return _HasUploadLogMenu; }
            set
            {
                _HasUploadLogMenu = value;
                OnPropertyChanged("HasUploadLogMenu");

            }
        }
        /*sql版本加载文本*/
        private string _SqlVerionText;
        public string SqlVerionText {
            get { return _SqlVerionText; }
            set {

                _SqlVerionText = value;
                OnPropertyChanged("SqlVerionText");
            }
        }
        

        public string GetSqlVersion()
        {
            // Current is reset to null and read again at once, so each call relies on Current's
            // getter supplying an instance after the reset and loads the version anew.
            SqlVersionLoader.Current = null;
            SqlVersionLoader.Current.Load();
            return SqlVersionLoader.Current.CurrentVersion.VersionCode;
        }

        public MainWindowViewModel()
        {
            string txt = GetSqlVersion();
            // A blank or missing version leaves SqlVerionText null.
            if (!string.IsNullOrWhiteSpace(txt))
            {
                SqlVerionText = "检测脚本版本(" + txt + ")";
            }
        }
    }
}
