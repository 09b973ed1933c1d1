/*
 * Shows the content of whichever menu entry is selected. ItemList holds the entries. Assigning
 * SelectedItemModel raises its own change notification and then copies the chosen entry's Content
 * into ItemContent, which the view binds to as the displayed element.
 */
using System.Collections.ObjectModel;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcMainViewModel : BaseViewModel
    {
        #region 辅助变量

        private IWaitCircle _waitCircle;

        #endregion 辅助变量

        #region 构造函数

        public UcMainViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
        }

        #endregion

        #region 属性绑定

        #region ItemList

        private ObservableCollection<MenuListBoxItemModel> _itemList = new ObservableCollection<MenuListBoxItemModel>();

        public ObservableCollection<MenuListBoxItemModel> ItemList
        {
            get { return _itemList; }
            // Replacing the whole collection raises ItemList. Adds and removes on the existing
            // collection are reported by ObservableCollection itself, without this setter.
            set { _itemList = value; OnPropertyChanged("ItemList"); }
        }
        #endregion
         
        #region SelectedItemModel

        private MenuListBoxItemModel _selectedItemModel;

        public MenuListBoxItemModel SelectedItemModel
        {
            get { return _selectedItemModel; }
            // ItemContent is updated only after SelectedItemModel's notification has been raised.
            // A handler reacting to the selection change therefore still reads the previous
            // content at that moment.
            set { _selectedItemModel = value; OnPropertyChanged("SelectedItemModel"); OnSelectedItemChanged(_selectedItemModel); }
        }
        #endregion

        #region ItemContent

        private FrameworkElement _itemContent;

        public FrameworkElement ItemContent
        {
            get { return _itemContent; }
            set { _itemContent = value; OnPropertyChanged("ItemContent"); }
        }
        #endregion

        #endregion

        #region 业务逻辑

        /// <summary>
        /// selectedItemModel变更
        /// </summary>
        /// <param name="selectedItemModel"></param>
        private void OnSelectedItemChanged(MenuListBoxItemModel selectedItemModel)
        {
            // Assigning null to SelectedItemModel clears ItemContent.
            ItemContent = selectedItemModel == null ? null : selectedItemModel.Content;
        }
        #endregion

    }
}
