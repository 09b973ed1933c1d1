/*
 * Shows a list of database table configurations and drives a job that downloads table backups and
 * restores them. The view model is built from the product code and supplies DBJsonList, the rows
 * shown in the grid. The download-and-restore button passes this form to the job as its notice
 * target, and the job reports back through NoticeForm, FileDownloadComplete and
 * FileRestoreComplete, each of which switches to the UI thread at Render priority. An admin login
 * dialog can make the operation buttons visible. The connection string, customer id, branch number
 * and product code are kept only to create the job and the view model.
 */
using JalvaRen.Middleware.UI.Control.FormView;
using JalvaRen.Middleware.Job.Imp;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// ErpDBTableBakAndRestoreForm.xaml 的交互逻辑
    /// </summary>
    public partial class ErpDBTableBakAndRestoreForm : System.Windows.Window, IErpDBTableBakAndRestoreNoticeForm
    {
        /*ViewModel*/
        ErpDBTableBakAndRestoreViewModel _viewModel;
        //数据库连接
        string _sqlConn;
        string _branchNo;
        string _productCode;
        /// <summary>
        /// Uses _productCode, so it must be called after the constructor stores that field.
        /// </summary>
        private ErpDBTableBakAndRestoreViewModel CreateErpDBTableBakAndRestoreViewModel()
        {
            ErpDBTableBakAndRestoreViewModel viewModel = new ErpDBTableBakAndRestoreViewModel(this.mainWindowWait, _productCode);
            return viewModel;
        }
        /// <summary>
        /// Placeholder until the constructor assigns the caller's customer id.
        /// </summary>
        int _custId = -1;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="custId"></param>
        /// <param name="br"></param>
        /// <param name="productCode">"cscrm90","ERP"</param>
        public ErpDBTableBakAndRestoreForm(string sqlConn,int custId,string br,string productCode)
        {
            InitializeComponent();

            _sqlConn = sqlConn;
            _custId = custId;
            _branchNo = br;
            _productCode = productCode;

            //创建ViewModel
            _viewModel = CreateErpDBTableBakAndRestoreViewModel();
            this.mainGrid.DataContext = _viewModel;
        }
        /// <summary>
        /// 退出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 下载并导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadAndRestore_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no configuration rows are loaded.
            if (_viewModel.DBJsonList.Count>0)//有配置行
            {
                ErpDBTableBakAndRestoreJob erpJob = ErpDBTableBakAndRestoreJob.GetInstance(_sqlConn, _custId, _branchNo, _productCode);
                // The job reports progress by calling back into this form's notice methods.
                erpJob.Form = this;
                // Download is started before restore for the same job instance.
                erpJob.ErpDBTableDownload();//调用下载更新
                erpJob.ErpDBTableRestore();//调用导入更新
            }
        }
        /// <summary>
        /// 界面移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 消息显示
        /// </summary>
        /// <param name="msg"></param>
        public void NoticeForm(string msg)
        {
            // Can be called from the job's thread; each line is msg followed by a space, an
            // HH:mm:ss time and a newline, and the box scrolls to the newest line.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.textBoxShow.AppendText(msg+" "+ DateTime.Now.ToString("HH:mm:ss") + "\n");
                this.textBoxShow.ScrollToEnd();
            }), System.Windows.Threading.DispatcherPriority.Render);
        }
        /// <summary>
        /// 下载完成事件
        /// </summary>
        /// <param name="table">表名</param>
        /// <param name="fileName">文件名称</param>
        public void FileDownloadComplete(string table,string fileName)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The row is looked up by its DBTable name; the first match is updated.
                var erpBakAndRestoreConfigRow = this._viewModel.DBJsonList.Where(x => x.DBTable == table).FirstOrDefault();
                erpBakAndRestoreConfigRow.DownloadRes = "√";
                // Names build up with a trailing space, so two downloads of a.bak and b.bak leave
                // "a.bak b.bak ".
                erpBakAndRestoreConfigRow.FileName += fileName + " ";

                //列表刷新
                this.dataGridViewRows.ItemsSource = null;
                this.dataGridViewRows.ItemsSource = this._viewModel.DBJsonList;
            }), System.Windows.Threading.DispatcherPriority.Render);
        }
        /// <summary>
        /// 导入完成
        /// </summary>
        /// <param name="table">表名</param>
        public void FileRestoreComplete(string table)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Marks the first row whose DBTable matches as restored.
                var erpBakAndRestoreConfigRow = this._viewModel.DBJsonList.Where(x => x.DBTable == table).FirstOrDefault();
                erpBakAndRestoreConfigRow.RestoreRes = "√";

                //列表刷新
                this.dataGridViewRows.ItemsSource = null;
                this.dataGridViewRows.ItemsSource = this._viewModel.DBJsonList;
            }), System.Windows.Threading.DispatcherPriority.Render);
        }
        /// <summary>
        /// 云商后台供应商登录验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void yunshangAdminLogin_Click(object sender, RoutedEventArgs e)
        {
            // Validates a supplier admin for this customer; ShowDialog blocks until that dialog
            // closes.
            AdminValidForm form = new AdminValidForm(_custId);
            form.Owner = Application.Current.MainWindow;
            // On successful validation the admin form raises this, which shows the operation
            // buttons through the view model.
            form.ShowParentOperBtn += () =>
            {
                this._viewModel.OperBtnVisibility = System.Windows.Visibility.Visible;
            };
            form.ShowDialog();
        }

    }
}
