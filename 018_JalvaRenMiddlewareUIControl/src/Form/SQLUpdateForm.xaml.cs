/*
 * Downloads an update package from DownLoadUrl, unzips it, backs up the files it affects, replaces
 * them and then runs a data upload script, showing each step on a progress bar and a message
 * label. Loading the window starts BeginUpdateSql(0) on a background thread, so every UI change
 * goes through Dispatcher.Invoke. ProcHelper holds the temp file and directory paths that the
 * download, unzip, backup, replace, rollback and cleanup steps share. A flag set only after the
 * replacement decides, in the finally block, whether cleanup and the script run or a failure
 * message is shown, and that block ends by closing the window.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 数据更新窗口
    /// </summary>
    public partial class SQLUpdateForm : Window
    {
        /// <summary>
        /// 下载路径
        /// </summary>
        public string DownLoadUrl { get; set; }

        /// <summary>
        /// 更新过程帮助类
        /// </summary>
        public UpdateProcessDetail ProcHelper { get; set; }

        public SQLUpdateForm()
        {
            InitializeComponent();
            // Updating starts only once the window has loaded, so the label and progress bar the
            // worker thread writes to already exist.
            this.Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// 开始更新程序
        /// </summary>
        public void BeginUpdateSql(int cmdId)
        {
            // Stays false on every early return or exception, which sends the finally block down
            // the failure branch.
            bool updated = false;
            try
            {
                // Created fresh for each call; the rollback in the catch and the cleanup in the
                // finally both read the paths it holds.
                ProcHelper = UpdateProcessDetail.Create();

                SetProgressBar(0);
                SetMsgText("更新版本信息校验...");
                // An empty URL returns without downloading, but the finally block still runs,
                // shows the failure text and closes the window.
                if (string.IsNullOrWhiteSpace(DownLoadUrl))
                {
                    return;
                }
                //2.更新信息校验
                SetProgressBar(0.2);
                SetMsgText("开始下载文件...");

                try
                {
                    // A false return is turned into an exception, so both kinds of download
                    // failure reach the same handler below.
                    if (!HttpHelper.HttpDownload(DownLoadUrl, ProcHelper.DownTempFile))
                    {
                        throw new Exception("文件下载失败");
                    }
                }
                catch (Exception)
                {
                    SetMsgText("文件下载失败 ...");
                    // This inner handler keeps a download failure away from the outer catch, so no
                    // rollback is attempted before anything was backed up.
                    SuccessEvent();
                    return;
                }

                SetMsgText("结束下载文件...");
                //3.下载文件
                SetProgressBar(0.4);
                SetMsgText("开始解压包文件...");
                // The returned name is passed to both backup and replace, so those steps work on
                // the files named by the package.
                var fileName = ProcHelper.UnZip(ProcHelper.DownTempFile);
                SetProgressBar(0.6);
                SetMsgText("结束解压包文件...");

                //4.备份源文件
                SetMsgText("开始备份源文件...");
                FileHelper.BackupSourceFile(ProcHelper.UpdateSQLDir, ProcHelper.BakSQLDir, fileName);
                SetProgressBar(0.7);
                SetMsgText("结束备份源文件...");

                //5.开始替换文件
                SetMsgText("开始替换更新文件...");
                FileHelper.UpdateReplace(ProcHelper.UpdateSQLDir, fileName);

                SetProgressBar(0.8);
                SetMsgText("结束替换更新文件...");
                // Set only after the replace has finished without throwing.
                updated = true;
            }
            catch (Exception ex)
            {
                //回滚文件
                LogWriter.Current.WriteText(AllowLogType.Debug, "BeginUpdateSql-Start1", ex.Message + "," + ex.StackTrace);

                try
                {
                    SetMsgText("开始回滚备份文件...");
                    //回滚文件
                    ProcHelper.RollBackSourceFile();
                    SetMsgText("结束回滚备份文件...");
                }
                catch (Exception ex2)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "BeginUpdateSql-Start", ex2.Message + "," + ex2.StackTrace);
                    throw ex2;
                }
            }
            finally
            {
                //执行成功后做相应的清理操作
                try
                {
                    if (updated)
                    {
                        SetMsgText("开始删除备份文件...");
                        //删除备份文件
                        ProcHelper.DeleteBackupSourceFile(ProcHelper.BakSQLDir);
                        SetProgressBar(0.9);
                        SetMsgText("结束删除备份文件...");
                        //修改数据表状态
                        if (cmdId != 0)
                        {
                            ProcHelper.UpdateTcpStatus(cmdId);
                        }
                        //更新脚本
                        SetMsgText("开始执行脚本...");
                        // Runs after the files are replaced; an exception here goes to the catch
                        // below, which logs it and shows a failure box instead of the success
                        // text.
                        BusinessFactory.CreateBusinessScript().DataUploadScript();
                        SetMsgText("结束执行脚本...");

                        SetProgressBar(1);
                        SetMsgText("脚本更新成功!");
                        SuccessEvent();
                    }
                    else
                    {
                        SetMsgText("脚本更新失败!");
                        SuccessEvent();
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "CheckUpdateInfo-Start", ex.Message + "," + ex.StackTrace);
                    // Sent to the UI thread because this code runs on the worker thread.
                    this.Dispatcher.Invoke(new Action(() => MessageBox.Show("脚本更新失败!")));
                    SuccessEvent();
                }
            }
        }

        /// <summary>
        /// 设置消息
        /// </summary>
        /// <param name="obj"></param>
        void SetMsgText(string obj)
        {
            // Invoke blocks the worker until the label is set, so the messages appear in step
            // order.
            this.Dispatcher.Invoke(new Action(() =>
            {
                tbMsg.Content = obj;
            }));
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        public void SetProgressBar(double value)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Callers pass fractions from 0 to 1 as the update moves through its steps.
                pbValue.Value = value;
            }));
        }

        /// <summary>
        /// 错误异常
        /// </summary>
        private void _updateClientImp_ErrorEvent(string obj)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                MessageBox.Show(obj);
                Application.Current.Shutdown();
            }));
        }

        /// <summary>
        /// 成功完成
        /// </summary>
        void SuccessEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Close();
            }));
        }

        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws if the left button is no longer pressed, so that exception is
                // ignored here.
                this.DragMove();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void minBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗口加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Running on a separate thread keeps the window responsive during download and file
            // work, and IsBackground lets the process exit without waiting for the thread.
            new Thread(() =>
            {
                try
                {
                    // Passing 0 means no command status is updated.
                    BeginUpdateSql(0);
                }
                catch (Exception)
                {
                    //异常已在 BeginUpdateSql 中记录
                }
            })
            { IsBackground = true }.Start();
        }
    }
}
