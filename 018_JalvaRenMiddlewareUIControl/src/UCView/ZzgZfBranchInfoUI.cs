/*
 * Store row for the scan-and-buy payment list. The properties and the three row commands are plain
 * auto-properties that the list builder fills, with no change notification.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 扫码购支付设置门店列表的一行：门店、是否已设置支付与行上的二维码、编辑、解绑命令
    /// </summary>
    public class ZzgZfBranchInfoUI : BaseViewModel
    {
        public string BranchName { get; set; }

        public string BranchNo { get; set; }

        public string d_branchno { get; set; }

        public bool Status { get; set; }

        public ICommand QrCodeCommand { get; set; }

        public ICommand EditCommand { get; set; }

        public ICommand UnbindingCommand { get; set; }
    }
}
