/*
 * Edits the shared auto-upgrade switch and starts a manual upgrade check. The checkbox is loaded
 * from the common settings, where "1" means auto-upgrade is off; Save writes "1" or "0" back,
 * persists the settings file and closes with OK. The check button asks the main form's upgrade
 * callback to run with the manual trigger.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Lib.Helper;
using Selrolio.Model.Sys;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 升级设置：关闭自动升级、立即检查升级
    /// </summary>
    public class UpgradeSetForm : BaseForm
    {
        private readonly CheckBox _chkCloseUpgrade;

        public UpgradeSetForm() : base("升级设置")
        {
            ClientSize = new Size(320, 130);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            _chkCloseUpgrade = new CheckBox
            {
                Text = "关闭自动升级（启动时不检查新版本）",
                Location = new Point(20, 20),
                AutoSize = true,
                Checked = CustConfigHelper.GetCustSetComInstrance().IsCloseUpgrade == "1",
            };
            var btnCheck = new Button { Text = "检查升级", Location = new Point(20, 80), Size = new Size(90, 28) };
            btnCheck.Click += BtnCheck_Click;
            var btnSave = new Button { Text = "保存", Location = new Point(200, 80), Size = new Size(90, 28) };
            btnSave.Click += BtnSave_Click;
            Controls.Add(_chkCloseUpgrade);
            Controls.Add(btnCheck);
            Controls.Add(btnSave);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The setting is first changed in memory; UpdateCustSetComFile then writes it out.
            CustConfigHelper.GetCustSetComInstrance().IsCloseUpgrade = _chkCloseUpgrade.Checked ? "1" : "0";
            CustConfigHelper.UpdateCustSetComFile();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCheck_Click(object sender, EventArgs e)
        {
            // The click does nothing while an upgrade is already under way, and also when no
            // callback is registered.
            if (MiddlewareDailyTaskModel.IsUpgrading)
            {
                return;
            }
            MiddlewareDailyTaskModel.RunMainFormUIUpgradeCallBack?.Invoke(UpgradeTriggerType.手动_查询升级);
        }
    }
}
