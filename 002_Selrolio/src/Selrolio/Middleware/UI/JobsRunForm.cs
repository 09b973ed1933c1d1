/*
 * Shows a read-only grid of the jobs that each store's server core is running. The constructor
 * walks every merchant config and every store under it, looks up an existing ServerCoreBI for that
 * store and collects its jobs. The list is bound once, so the grid is a snapshot taken when the
 * form opens.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.BI.ServerCore;
using Selrolio.Lib.Helper;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 作业运行状态：各门店服务核心正在运行的作业
    /// </summary>
    public class JobsRunForm : BaseForm
    {
        public JobsRunForm() : base("作业运行状态")
        {
            ClientSize = new Size(600, 300);
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.ButtonFace,
            };
            // Columns bind by DataPropertyName to the lower-case names name, desc and interval;
            // AutoGenerateColumns is off, so no other properties get columns.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "name", HeaderText = "作业" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "desc", HeaderText = "说明" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "interval", HeaderText = "间隔" });
            Controls.Add(grid);
            var list = new List<QuartzJobShowModel>();
            foreach (var cust in CustConfigHelper.GetInstrance())
            {
                foreach (var br in cust.CustConfigBrs)
                {
                    // The lookup key is the log channel built from merchant number, store number
                    // and product code; a null result means that store has no core and is skipped.
                    var core = ObjectFactoryHelper<ServerCoreBI>.TryGet(SysLogChannel.GetInstrance(cust.CustId, br.BranchNo, cust.ProductCode));
                    if (core != null)
                    {
                        list.AddRange(core.GetJobs());
                    }
                }
            }
            grid.DataSource = list;
        }
    }
}
