/*
 * Sets up and controls the local REST service, which runs either inside this process or as an
 * installed Windows service. In process mode, Start saves the IP and port to the shared settings
 * file, stops the three web hosts and restarts them through ServerCoreBI. Stop shuts the hosts
 * down and records the stopped state. The auto-start checkbox installs or removes the Windows
 * service and restarts the application, and the IsStopChange flag lets code change the checkbox
 * without triggering that handler.
 */
using Selrolio.Lib.Helper;
using Selrolio.Middleware.Properties;
using Selrolio.Middleware.UI;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
    public partial class ServiceSetForm : UserControl
    {
        public ServiceSetForm()
        {
            InitializeComponent();
        }

        private void ServiceSetForm_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (ProcessHelper.IsWinServiceInstalled())
                {
                    // Set before Checked so the CheckedChanged handler returns at once instead of
                    // asking to install the service and restart.
                    IsStopChange = true;
                    this.checkServcieStart.Checked = true;
                    var custSetComModel = CustConfigHelper.GetCustSetComInstrance();
                    // The saved address and running flag are shown at load only in service mode.
                    SetControlValues(custSetComModel.RestIP, custSetComModel.RestPort, custSetComModel.RestIsRuning == "1", null);
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // While the Windows service is installed, this form applies no changes and only
                // tells the user that the service must be restarted.
                if (ProcessHelper.IsWinServiceInstalled())
                {
                    MessageBoxEx.Show(this, "系统服务模式下，配置的修改需要重启服务");
                    return;
                }

                var ip = this.ddlIP.Text?.Trim();
                var port = this.txtPort.Text?.Trim();
                if (string.IsNullOrWhiteSpace(ip))
                {
                    MessageBoxEx.Show(this, "请填写本机ip或域名");
                    return;
                }
                if (string.IsNullOrWhiteSpace(port) || !StringHelper.IsNumber(port))
                {
                    MessageBoxEx.Show(this, "请填写对应开放的端口");
                    return;
                }
                // Only the first customer config is used to start the service, and it must have a
                // positive CustId.
                var currCustConfigModel = CustConfigHelper.GetInstrance().FirstOrDefault();
                if (currCustConfigModel == null || currCustConfigModel.CustId <= 0)
                {
                    MessageBoxEx.Show(this, "请至少加入一个配置之后，再启动");
                    return;
                }

                // Settings are written to the file before the hosts are restarted, so RestIsRuning
                // is already "1" even if the restart below throws.
                var custModel = CustConfigHelper.GetCustSetComInstrance();
                custModel.RestIP = ip;
                custModel.RestPort = port;
                custModel.RestIsRuning = "1";
                CustConfigHelper.UpdateCustSetComFile();
                // int.Parse reformats the port, so a value such as 0080 shows as 80; a digit
                // string too large for int throws, and the catch shows its message.
                this.lblValSerUrl.Text = $"http://{ip}:{int.Parse(port)}/kmservice";

                // All three hosts are stopped and IsHadFirstLoad is cleared before RunRestService,
                // which starts them again with the saved address.
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostPDA);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt1);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt2);
                RESTServiceHelper.IsHadFirstLoad = false;
                //REST::重启运行 
                var m = ObjectFactoryHelper<Selrolio.BI.ServerCore.ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(currCustConfigModel.CustId, currCustConfigModel.CustConfigBrs.FirstOrDefault().BranchNo, currCustConfigModel.ProductCode));
                m.RunRestService();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message);
            }
        }

        #region 
        private void btnStop_Click(object sender, EventArgs e)
        {
            //#1: 系统服务模式下将无法停止，只适应于非自动模式下（系统服务和自启动都算是自动模式）
            if (ProcessHelper.IsWinServiceInstalled())
            {
                MessageBoxEx.Show(this, "系统服务模式下，配置的修改需要重启服务");
                return;
            }
            //#2: 停止webapi-url(headless) 
            if (RESTServiceHelper.IsServiceRunning(RESTServiceHelper.HostPDA))
            {
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostPDA);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt1);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt2); 
                RESTServiceHelper.IsHadFirstLoad = false;

                lblValSerStatus.Text = "已停止";
                lblValSerStatus.ForeColor = System.Drawing.Color.Red;
                CustConfigHelper.GetCustSetComInstrance().RestIsRuning = "0";
                CustConfigHelper.UpdateCustSetComFile();
            }
        }
        #endregion
 
        private void btnScanQr_Click(object sender, EventArgs e)
        {
            var model = CustConfigHelper.GetCustSetComInstrance();
            // Encodes the saved address, not the text currently in the boxes, as a 300×300 QR
            // code.
            var qrimage = QRHelper.GetBarcode("QR_CODE", $"http://{model.RestIP}:{model.RestPort}/", 300, 300);
            var msgBox = new MessageBoxEx();
            msgBox.SetCurrShowQr(qrimage);
            msgBox.ShowDialog(this);
        }
        #region
        /// <summary>
        /// Fills the address fields and shows success in green. On failure the status label is left
        /// as it is and only a non-blank msg is shown, with a fixed admin-rights hint when the
        /// message mentions access permission (访问权限).
        /// </summary>
        public void SetControlValues(string ip, string port,bool isSuccess,string msg)
        {
            this.ddlIP.Text = ip;
            this.txtPort.Text = port;
            this.lblValSerUrl.Text = $"http://{ip}:{port}/kmservice";
            if (isSuccess)
            {
                this.lblValSerStatus.Text = "已启动";
                this.lblValSerStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                if(!string.IsNullOrWhiteSpace(msg))
                {
                    if(msg.Contains("访问权限"))
                    {
                        MessageBoxEx.Show(this, "程序运行权限不足，请右键属性勾中以管理员权限运行");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, msg);
                    }
                }
            }

        }
        #endregion

        private void ddlIP_Click(object sender, EventArgs e)
        {
            // Loads the local IP list on the first click only; once the data source is set, Items
            // is non-empty, while an empty list is fetched again on the next click.
            if (this.ddlIP.Items.Count <= 0)
            {
                List<string> ipAddressList = MacHelper.GetCurSysIP();
                this.ddlIP.DataSource = ipAddressList.ToArray();
            }
        }
        private void lblValSerUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Skips the placeholder "..." so that only a built URL is opened with the default
            // handler.
            if (this.lblValSerUrl.Text.Contains("http"))
            {
                System.Diagnostics.Process.Start(lblValSerUrl.Text);
            }
        }

        /// <summary>
        /// One-shot flag: when true, the next CheckedChanged call clears it and returns, so changes
        /// to Checked made by code skip the prompt.
        /// </summary>
        private bool IsStopChange = false;
        private void checkServcieStart_CheckedChanged(object sender, EventArgs e)
        {
            if (IsStopChange)
            { 
                IsStopChange = false;
                return;
            }
            // A cancelled prompt flips Checked back below, which raises this handler again, and
            // IsStopChange absorbs that call.
            if (MessageBoxEx.Show("切换服务需要重启助手，是否继续？", (Form)null) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    if (this.checkServcieStart.Checked)
                    {
                        if (!ProcessHelper.IsWinServiceInstalled())
                        {
                            lblServcieStartMsg.Text = "正在释放助手占用的资源";
                            //释放助手的数据库等依赖的资源 
                            foreach (var custConfig in CustConfigHelper.GetInstrance())
                            {
                                foreach (var item in custConfig.CustConfigBrs)
                                {
                                    ObjectFactoryHelper<Selrolio.BI.ServerCore.ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(custConfig.CustId, item.BranchNo, custConfig.ProductCode)).StopAll();
                                }
                            }
                            //等待释放依赖资源成功
                            System.Threading.Thread.Sleep(2000);

                            this.checkServcieStart.Enabled = false;
                            lblServcieStartMsg.Text = "开始安装服务";
                            //自动启动：开机启动                
                            ProcessHelper.InstallWinService(null, true);
                            lblServcieStartMsg.Text = "安装服务完成，开始启动服务";
                            ProcessHelper.StartWinService(null, true);
                            lblServcieStartMsg.Text = "服务正常运行中";
                        }
                    }
                    else
                    {
                        this.checkServcieStart.Enabled = false;
                        lblServcieStartMsg.Text = "停止服务";
                        ProcessHelper.StopWinService();
                        lblServcieStartMsg.Text = "开始卸载服务";
                        ProcessHelper.UnInstall();
                        lblServcieStartMsg.Text = "服务已经卸载";
                    }
                    // Reached after either branch, including when the box is checked and the
                    // service is already installed; Application.Restart starts a new instance and
                    // Environment.Exit ends this one.
                    Program.mutex.Close();
                    Application.Restart();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // On failure the app is not restarted, and the checkbox stays disabled if it
                    // had already been disabled.
                    SysLogHelper.Error((SysLogChannel)null, ex);
                    MessageBoxEx.Notice(ex.Message);
                }
            }
            else
            {
                IsStopChange = true;
                this.checkServcieStart.Checked = !this.checkServcieStart.Checked;
            }
        }
    }
}
