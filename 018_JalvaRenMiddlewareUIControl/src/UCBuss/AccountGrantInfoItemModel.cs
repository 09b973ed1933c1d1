/*
 * A bindable grant row. On every assignment, the IsChecked setter notifies bindings and then
 * raises CheckedChanged, even when the value is unchanged or is set from code.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System;

namespace JalvaRen.Middleware.UI.Control.UCBuss
{
    /// <summary>
    /// 授权设置页门店列表的一行：勾选即授权该门店，勾选变化时通知CheckedChanged
    /// </summary>
    public class AccountGrantInfoItemModel : BaseViewModel
    {
        public int Id { get; set; }

        public string BranchId { get; set; }

        public string BranchName { get; set; }

        public event Action CheckedChanged;

        private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
                if (CheckedChanged != null)
                {
                    CheckedChanged();
                }
            }
        }
    }
}
