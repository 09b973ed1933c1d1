/*
 * Makes sure only one copy of the program runs from a given install folder before the UI starts.
 * GetRolled reads or creates Config\Rolled.xml and returns the identifier stored there, and
 * StartUp uses that identifier to name a system mutex it asks to own. The process that creates the
 * mutex runs a WPF message loop around a hidden window, while a later process only shows a modal
 * notice.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.IO;
using System.Windows;

namespace JalvaRen.Middleware.StartUp {
    /// <summary>
    /// Exe进程启动
    /// </summary>
    public class ExeStartUpType : AbsStartUpType {

        /// <summary>
        /// 启动
        /// </summary>
        public override void StartUp() {

            bool isCreateMutex = false;

            #region Exe开启处理
            // The identifier is kept on disk, so launches from the same folder ask for the same
            // mutex name.
            var rolled = GetRolled();
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ExeStartUpType StartUp", "Rolled:" + rolled);
            /*iscreatenew==false表示该进程已打开,其实就是调用一次Mutex.WaitOne方法*/
            var mutex = new System.Threading.Mutex(true, rolled, out isCreateMutex);

            /*设置退出逻辑，防止软件启动之后，崩溃，Mutex对象引用计数一直处于：signal状态，这样就会导致软件一直无法通过mutex判断阻止用户开启*/
            MutexCloseHelper.Current.CloseMutex = mutex;
            #endregion



            // The flag is true only when this call created the named mutex; if it already exists,
            // the else branch runs.
            if (isCreateMutex) {
                try {
                    BaseAppConfigHelper.Current.Load();
                    var system = SystemSetConfigHelper.Current;

                    var nwForm = new NoNetWorkForm();
                    var noNetWorkViewModel = new NoNetWorkViewModel();
                    var app = new App();
                    // The form's view model gets app.BeginMain to call when it moves on, so the
                    // form decides when the main program starts.
                    noNetWorkViewModel.ShowNextWin = new Action(app.BeginMain);
                    nwForm.Init(noNetWorkViewModel);
                    Application.Current.MainWindow = nwForm;
                    // The window stays hidden but keeps a taskbar entry; with OnMainWindowClose,
                    // closing it ends the application, and Run blocks until then.
                    Application.Current.MainWindow.Visibility = Visibility.Hidden;
                    Application.Current.MainWindow.ShowInTaskbar = true;
                    Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
                    Application.Current.Run();
                } catch (Exception ex) {
                    // A startup exception is only logged, and the method returns with no window
                    // shown.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:NoNetWorkViewModel", "NoNetWorkViewModel，Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + ",Source:" + ex.Source);
                }
            } else {
                Window win = new WinMsgAlert("提示", "当前程序已经在运行中...", true);
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                win.ShowDialog();
            }
        }

        /// <summary>
        /// 获取标识并初始化新程序的压缩类型
        /// </summary>
        /// <returns></returns>
        private static string GetRolled() {
            bool isModifyDefaultCompressType = false;
            CheckRolled rolledModel = null;
            var rolledFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\Rolled.xml");
            bool rolledFileIsExist = File.Exists(rolledFile);
            if (rolledFileIsExist) {
                using (FileStream fsrRolled = File.Open(rolledFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    rolledModel = SerializerHelper.XmlDeserializer<CheckRolled>(fsrRolled);
                    // A blank CompressDwtSlowDuplx means the file still needs defaults, so its
                    // values are kept and the file is rewritten below.
                    if (!string.IsNullOrWhiteSpace(rolledModel.CompressDwtSlowDuplx)) {
                        return rolledModel.Rolled;
                    } else {
                        isModifyDefaultCompressType = true;
                    }
                }
            }
            if (!rolledFileIsExist || isModifyDefaultCompressType) {
                if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config"))) {
                    Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config"));
                }

                // A new file gets a GUID in format "N" (32 hex digits, no dashes), compression
                // type "0", and CloudApiQueryCount from app settings or "5000".
                if (rolledModel == null) {
                    rolledModel = new CheckRolled()
                    {
                        Rolled = Guid.NewGuid().ToString("N"),
                        CompressDwtSlowDuplx = "0",
                        CloudApiQueryCount = System.Configuration.ConfigurationManager.AppSettings["CloudApiQueryCount"] ?? "5000",
                    };
                } else {
                    // An existing model keeps its Rolled value and only blank fields are filled,
                    // so the mutex name survives the rewrite.
                    if (string.IsNullOrWhiteSpace(rolledModel.CompressDwtSlowDuplx)) {
                        rolledModel.CompressDwtSlowDuplx = "0";
                    }
                    if (string.IsNullOrWhiteSpace(rolledModel.CloudApiQueryCount)) {
                        rolledModel.CloudApiQueryCount = System.Configuration.ConfigurationManager.AppSettings["CloudApiQueryCount"] ?? "5000";
                    }
                }
                // FileMode.Create truncates any existing file before the XML is written.
                using (FileStream fsrRolled = new FileStream(rolledFile, FileMode.Create, FileAccess.Write)) {
                    var bRolled = StreamIOHelper.ReadStreamBytes(SerializerHelper.XmlSerialize<CheckRolled>(rolledModel), true);
                    fsrRolled.Write(bRolled, 0, bRolled.Length);
                }
                return rolledModel.Rolled;
            }
            return null;
        }
    }
}
