/*
 * Uploads the log archive of one selected day while showing its progress. When the window loads, a
 * background thread builds an upload helper, fills it from system settings and SelectDate, and
 * starts it with this form as its UploadProgress. The helper reports each stage through the
 * interface methods, which update the label and progress bar through the form's Dispatcher.
 * Success reactivates the owner and closes the form. Failures and exceptions end in a modal alert,
 * and a true result from that alert also closes the form.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Common.Imp.FileUpload.Log;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Factory;
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace JalvaRen.Middleware.UI.Control.Form
{
    //日志上传UI
    public partial class LogUploadForm : Window, UploadProgress
    {
        /// <summary>当前实例
        /// 
        /// </summary>
        public LogUploadForm CurrIns { get; set; }

        /// <summary>日志日期
        /// 
        /// </summary>
        public DateTime SelectDate { get; set; }

        /// <summary>构造函数
        /// 
        /// </summary>
        public LogUploadForm()
        {
            InitializeComponent();
            // SelectDate has to be set before the window is shown, because Loaded starts the
            // upload that reads it.
            this.Loaded += MainWindow_Loaded;
            CurrIns = this;
        }
        #region 私有方法
        /// <summary>更新文本信息
        /// 
        /// </summary>
        /// <param name="obj"></param>
        private void SetMsgText(string obj)
        {
            // Invoke blocks the calling worker thread until the label has been updated on the UI
            // thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                tbMsg.Content = obj;
            }));
        }
        /// <summary>资源进度条
        /// 
        /// </summary>
        /// <param name="value"></param>
        public void SetProgressBar(double value)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                pbValue.Value = value;
            }));
        }
        /// <summary>事件成功
        /// 
        /// </summary>
        private void SuccessEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Owner is dereferenced here, so the form must be shown with an owner set.
                // Activating the owner first returns focus to it before this window closes.
                Owner.Activate();
                Close();
            }));
        }
        #endregion

        #region   事件

        /// <summary>按下按钮
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>终端上传
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs the upload off the UI thread, which is why every call back into the form goes
            // through a Dispatcher.
            new Thread(() =>
            {
                try
                {
                    AbsLogUploadHelper help = null;
                    // Product code "15" selects the WXCSPT helper, which also needs a serial
                    // number obtained from the database for that code. Any other code uses the
                    // Normal helper.
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                    {
                        help = AbsLogUploadHelper.CreateLogUploadHelper(LogUpoladType.WXCSPT, this);
                        help.SerialNo = DataFactory.CreateDataBase().InsertUpdateSerialByConfig("15");
                    }
                    else
                    {
                        help = AbsLogUploadHelper.CreateLogUploadHelper(LogUpoladType.Normal, this);
                    }
                    help.LogTime = SelectDate;
                    // int.Parse throws on a non-numeric client code; the catch below logs it and
                    // shows the error to the user.
                    help.CustId = int.Parse(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                    help.BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    // The uploaded name and the local archive path both use the selected day
                    // formatted as yyyy-MM-dd plus ".zip". The path points into the Log folder
                    // under the application base directory.
                    help.FileName = SelectDate.ToString("yyyy-MM-dd") + ".zip";
                    help.LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", SelectDate.ToString("yyyy-MM-dd") + ".zip");

                    help.BeginUpLoad();
                }
                catch (Exception ex)
                {
                    // Failures are written to the log and shown to the user.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:AbsLogUploadHelper", ex.Message + ex.StackTrace);
                    ShowResult(ex.Message);
                }
            })
            {
                // A background thread does not keep the process alive if the application exits
                // during an upload.
                IsBackground = true
            }.Start();
        }
        #endregion


        public void ToZipFile()
        {
            SetMsgText("压缩日志...");
            SetProgressBar(0.1);
        }

        public void GetRequestParms()
        {
            SetMsgText("初始化...");
            SetProgressBar(0.2);
        }

        public void GetMD5HashFromFile()
        {
            SetMsgText("获取文件...");

        }

        public void BeginUpLoad()
        {
            SetMsgText("上传前验证...");
        }

        public void UpLoadFile()
        {
            SetMsgText("开始上传...");
        }

        public void UpLoading(int cur, long total)
        {
            SetMsgText("上传中...");
            // Because 0.8 * cur is a double, the division is floating-point: with cur 50 and total
            // 100 the bar reads 0.3 + 0.4 = 0.7.
            SetProgressBar(0.3 + (0.8 * cur / total));
        }

        public void UpLoadFail(string Msg)
        {
            ShowResult(Msg);
        }

        public void UpLoadSuccess(string Msg)
        {
            SetMsgText(Msg);
            SetProgressBar(1);
            SuccessEvent();
        }

        public void ShowResult(string msg)
        {
            // Uses the application dispatcher and makes the main window the alert's owner, so this
            // can be called from the upload thread or the UI thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlertEx win = new WinMsgAlertEx("提示", msg, true)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = Application.Current.MainWindow
                };
                win.ShowDialog();
                // A true result from the alert closes this form the same way a successful upload
                // does.
                if (win.ResVal)
                {
                    SuccessEvent();
                }
            }));
        }
    }
}
