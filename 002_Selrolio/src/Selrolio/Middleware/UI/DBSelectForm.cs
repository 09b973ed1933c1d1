/*
 * Collects the settings for a local SQL Server connection, lists the server's databases, and turns
 * the user's choice into a connection string that is checked against the product chosen in an
 * earlier step. The host first passes the product codes through SetProductSelectResult. It then
 * calls GetDBConnectStr, or SetDBConnectStr to show a saved configuration read-only. Clicking the
 * empty database list validates the inputs and loads database names through a LoadingForm. A
 * successful GetDBConnectStr stores the string in _sqlCon, which the retrieve button and the
 * retrieve callback then use.
 */
namespace Selrolio.Middleware.UI
{
    using Controls;
    using Selrolio.BI.Sys;
    using Selrolio.Lib.Helper;
    using Selrolio.Model.Sys;
    using Selrolio.Model.Sys.DBHelp;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;

    public partial class DBSelectForm : UserControl
    {
        /// <summary>
        /// Product codes from the previous step. They stay null until SetProductSelectResult is
        /// called, and are used in the version check and handed on to the retrieve and restore
        /// forms.
        /// </summary>
        private string _productCode;
        private string _productCodeExt;
        /// <summary>
        /// Holds the last connection string that passed both the connection test and the version
        /// check in GetDBConnectStr. It is empty until then.
        /// </summary>
        private string _sqlCon;

        public DBSelectForm()
        {
            this.InitializeComponent();
        }

        public void SetProductSelectResult(string productCode, string productCodeExt)
        {
            this._productCode = productCode;
            this._productCodeExt = productCodeExt;
        }

        private void radSqlConTypeWindow_CheckedChanged(object sender, EventArgs e)
        {
            this.txtValUser.Enabled = false;
            this.txtValPwd.Enabled = false;
            // Clearing the data source empties the list, so the next click on it reloads database
            // names with the new authentication mode.
            this.ddlDBName.DataSource = null;
        }

        private void radSqlConTypeUser_CheckedChanged(object sender, EventArgs e)
        {
            this.txtValUser.Enabled = true;
            this.txtValPwd.Enabled = true;
            this.ddlDBName.DataSource = null;
        }

        /// <summary>
        /// Loads only while the list is empty, so a filled list is never queried again until an
        /// authentication change clears it.
        /// </summary>
        private void ddlDBName_Click(object sender, EventArgs e)
        {
            if (this.ddlDBName.Items.Count <= 0)
            {
                // The retrieve button becomes visible on the first click on an empty list, even if
                // the validation below then stops the load.
                this.btnFoundCust.Visible = true;
                if (string.IsNullOrWhiteSpace(this.txtValServerName.Text))
                {
                    MessageBoxEx.Show(this, "请输入服务器名");
                    return;
                }
                if (this.radSqlConTypeUser.Checked)
                {
                    if (string.IsNullOrWhiteSpace(this.txtValUser.Text))
                    {
                        MessageBoxEx.Show(this, "请输入数据库的用户");
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(this.txtValPwd.Text))
                    {
                        MessageBoxEx.Show(this, "请输入数据库的密码");
                        return;
                    }
                }
                // For the Windows path the builder is server plus integrated security plus a
                // 5-second timeout. With server "." this gives "Data Source=.;Integrated
                // Security=True;Connect Timeout=5".
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = this.txtValServerName.Text.Trim();
                builder.IntegratedSecurity = true;
                builder.ConnectTimeout = 5;
                if (this.radSqlConTypeUser.Checked)
                {
                    // The SQL-login branch starts from a fresh builder, so only server, user and
                    // password are set here; the 5-second timeout and integrated security do not
                    // carry over.
                    builder = new SqlConnectionStringBuilder();
                    builder.DataSource = this.txtValServerName.Text.Trim();
                    builder.UserID = this.txtValUser.Text.Trim();
                    builder.Password = this.txtValPwd.Text.Trim();
                }
                string connectionString = builder.ConnectionString;
                DataTable data = new DataTable();
                LoadingForm form = new LoadingForm();
                data = (DataTable) form.ShowDialog(this, delegate (object obj) {
                    System.Threading.Thread.Sleep(100);
                    try
                    {
                        // The database names are taken from the first table of the result, and the
                        // list shows its "Name" column. A null result or an exception leaves the
                        // list unchanged.
                        return SysBI.GetDataBaseNameList(connectionString)?.Tables[0]; // 数据库列表
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Notice(ex.Message);
                        return null;
                    }
                }, null, false, "");
                if (data != null)
                {
                    this.ddlDBName.DisplayMember = "Name";
                    this.ddlDBName.DataSource = data;
                }
            }
        }

        /// <summary>
        /// Validation failures return code "-29" with a prompt and never open a connection.
        /// Otherwise the connection test and the product version check run inside the LoadingForm.
        /// </summary>
        public ReturnModel<string> GetDBConnectStr()
        {
            ReturnModel<string> result = new ReturnModel<string>();
            if (string.IsNullOrWhiteSpace(this.txtValServerName.Text))
            {
                return CommonDealReturnModel.Fail(result, "-29", "请输入服务器名", null);
            }
            if (this.radSqlConTypeUser.Checked)
            {
                if (string.IsNullOrWhiteSpace(this.txtValUser.Text))
                {
                    return CommonDealReturnModel.Fail(result, "-29", "请输入数据库的用户", null); // 数据库用户提示
                }
                if (string.IsNullOrWhiteSpace(this.txtValPwd.Text))
                {
                    return CommonDealReturnModel.Fail(result, "-29", "请输入数据库的密码", null);
                }
            }
            if (string.IsNullOrWhiteSpace(this.ddlDBName.Text))
            {
                return CommonDealReturnModel.Fail(result, "-29", "请选择数据库名", null); // 数据库名
            }
            // The builder is built the same way as in the list loader, but with the selected
            // database as InitialCatalog and no explicit timeout.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = this.txtValServerName.Text.Trim();
            builder.IntegratedSecurity = true;
            builder.InitialCatalog = this.ddlDBName.Text.Trim();
            if (this.radSqlConTypeUser.Checked)
            {
                builder = new SqlConnectionStringBuilder();
                builder.DataSource = this.txtValServerName.Text.Trim();
                builder.UserID = this.txtValUser.Text.Trim();
                builder.Password = this.txtValPwd.Text.Trim();
                builder.InitialCatalog = this.ddlDBName.Text.Trim();
            }
            string sqlCon = builder.ConnectionString;
            LoadingForm printLog = new LoadingForm();
            // result is passed as the dialog's argument, and the delegate writes the outcome into
            // that argument, so the returned object carries success, "-9" (product mismatch),
            // "-30" (test failed) or "-27" (exception message).
            printLog.ShowDialog(this, delegate (object obj) {
                ReturnModel<string> rm = (ReturnModel<string>) obj;
                System.Threading.Thread.Sleep(100);
                try
                {
                    if (SysBI.TestConnection(sqlCon))
                    {
                        if (SysBI.CheckConfigVersion(this._productCode, this._productCodeExt, sqlCon))
                        {
                            this._sqlCon = sqlCon;
                            CommonDealReturnModel.Success(rm, sqlCon, null, 0, "成功");
                        }
                        else
                        {
                            CommonDealReturnModel.Fail(rm, "-9", "当前选择的数据库与上一步选择的产品类型不匹配!", null);
                        }
                    }
                    else
                    {
                        CommonDealReturnModel.Fail(rm, "-30", "未知错误", null);
                    }
                }
                catch (Exception exception)
                {
                    SysLogHelper.Error(null, exception);
                    CommonDealReturnModel.Fail(rm, "-27", exception.Message, null);
                }
            }, result);
            return result;
        }

        /// <summary>
        /// Shows a saved configuration and locks every input. LoginType "1" selects SQL login; any
        /// other value selects Windows authentication. Any exception, such as a null model, shows a
        /// notice and returns false.
        /// </summary>
        public bool SetDBConnectStr(DBConnectModel sqlCon)
        {
            try
            {
                if (sqlCon.LoginType == "1")
                {
                    this.radSqlConTypeUser.Checked = true;
                    this.txtValUser.Text = sqlCon.LoginName;
                    this.txtValPwd.Text = sqlCon.LoginPass;
                }
                else
                {
                    this.radSqlConTypeWindow.Checked = true;
                }
                // Checking a radio button above runs its CheckedChanged handler, which can
                // re-enable the user and password boxes. Disabling all inputs afterwards keeps the
                // form read-only whichever handler ran.
                this.radSqlConTypeUser.Enabled = false;
                this.radSqlConTypeWindow.Enabled = false;
                this.txtValServerName.Enabled = false;
                this.txtValServerName.Text = sqlCon.ServiceName;
                this.txtValUser.Enabled = false;
                this.txtValPwd.Enabled = false;
                // Simple style lets Text show a database name that is not among the list items,
                // since no list was loaded.
                this.ddlDBName.DropDownStyle = ComboBoxStyle.Simple;
                this.ddlDBName.Enabled = false;
                this.ddlDBName.Text = sqlCon.DataBaseName;
            }
            catch
            {
                MessageBoxEx.Show(this, "数据库连接配置有异常");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the full validation and version check first. This is what sets _sqlCon before the
        /// retrieve form receives it.
        /// </summary>
        private void btnFoundCust_Click(object sender, EventArgs e)
        {
            ReturnModel<string> sqlCon = this.GetDBConnectStr();
            if (sqlCon.Success)
            {
                RetrieveCustForm frmPosManager = new RetrieveCustForm();
                frmPosManager.SetProductSelectResult(this._productCode, this._productCodeExt, this._sqlCon);
                frmPosManager.RetrieveSuccessCallBack += this.RetrieveSuccessCallBack;
                frmPosManager.ShowDialog();
            }
            else
            {
                MessageBoxEx.Notice(sqlCon.Message);
            }
        }

        /// <summary>
        /// Called by the retrieve form after a successful retrieval. It offers a restore only when
        /// one of the jobs has type "ErpDBTableBakAndRestoreJob" and the user answers OK.
        /// </summary>
        public void RetrieveSuccessCallBack(int custId, string br)
        {
            if (string.IsNullOrWhiteSpace(this._sqlCon) || string.IsNullOrWhiteSpace(this._productCode))
            {
                MessageBoxEx.Notice("异常：未找到数据库连接串或erp产品id");
            }
            else
            {
                SysLogChannel instrance = SysLogChannel.GetInstrance(custId, br, this._productCode);
                try
                {
                    var jobs = SysBI.GetJobTimeInfo(instrance);
                    if (jobs != null)
                    {
                        if (jobs.Where(n => n.JobType == "ErpDBTableBakAndRestoreJob").FirstOrDefault() != null && MessageBoxEx.Show("线上有开启数据备份，是否需要使用备份还原当前数据库?", null) == DialogResult.OK)
                        {
                            new ErpDBTableRestoreForm(this._sqlCon, custId, br, this._productCode).ShowDialog(); // 恢复
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Failures while reading jobs or restoring are only logged against the
                    // channel, so the user sees no message.
                    SysLogHelper.Error(instrance, exception);
                }
            }
        }
    }
}
