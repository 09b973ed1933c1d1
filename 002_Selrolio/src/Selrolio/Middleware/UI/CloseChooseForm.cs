/*
 * Asks whether closing should minimize or exit. The caller registers a callback with InitData; OK
 * hands it the Tag of the checked radio button ("Mini" or "Exit", set in the designer) and closes
 * with DialogResult.OK.
 */
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Sys;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
    public partial class CloseChooseForm : BaseForm
    {
        public CloseChooseForm():this(null)
        {

        }
        public CloseChooseForm(string titleText)
            : base(titleText)
        {
            InitializeComponent();
            //设置默认窗体大小和位置
            this.Size = new System.Drawing.Size(269, 167);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                
            }
        }
       
        /// <summary>
        /// 外部有传入数据，操作此数据
        /// </summary>
        /// <param name="action"></param>
        public void InitData(Action<object> action)
        {
            OutputParameter = action;
        }
        /// <summary>
        /// 输出数据
        /// </summary>
        public Action<object> OutputParameter { get; set; } 
        /// <summary>
        /// Every control in panel1 is cast to RadioButton. Only the first checked button is
        /// reported, and OK is returned even when no callback was registered.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.panel1.Controls.Count; i++)
            {
                RadioButton rbtn = (RadioButton)panel1.Controls[i];
                if (rbtn.Checked)
                {
                    if (OutputParameter != null)
                    {
                        OutputParameter(rbtn.Tag);
                    }
                    break;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
