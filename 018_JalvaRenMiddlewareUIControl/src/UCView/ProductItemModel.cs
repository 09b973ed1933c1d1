/*
 * Product option tile. The codes, text and brushes are plain auto-properties, while IsChecked
 * notifies so a bound view can switch between NormalBackground and CheckedBackground.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Media;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 选择产品页中的一个产品选项：产品代码(Code、CodeExt)、显示文字与图标，IsChecked绑定选中状态
    /// </summary>
    public class ProductItemModel : BaseViewModel
    {
        public string Code { get; set; }

        public string CodeExt { get; set; }

        public string Text { get; set; }

        public Brush NormalBackground { get; set; }

        public Brush CheckedBackground { get; set; }

        public Brush NormalIconBrush { get; set; }

        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            // Raises the notification on every set, even when the value is unchanged.
            set { _isChecked = value; OnPropertyChanged("IsChecked"); }
        }
    }
}
