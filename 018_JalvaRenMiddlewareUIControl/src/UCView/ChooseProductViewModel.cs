/*
 * Holds five product lists (Cy, Ls, Zm, Ty, Xm) for a product picker and keeps at most one
 * selection across them. A SelectedItem* setter given a non-null item first calls
 * SetSelectedItemStatusForNull, which unchecks and clears the other four groups. When the
 * configuration is already Configed, that call also raises the kept group's *SelectedEvent.
 * SetConfig reads the stored product code from SystemSetConfigHelper.Current; once configured, it
 * locks the view and checks the matching item. The lists must be filled before SetConfig runs, or
 * nothing can be found.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class ChooseProductViewModel : ConfigItemViewModel
    {
        public ChooseProductViewModel()
        { }
        /// <summary>
        /// Raised from SetSelectedItemStatusForNull for the group whose flag is false, which is the
        /// group being selected. It fires only when the status is Configed and a handler is
        /// attached.
        /// </summary>
        public event Action LsSelectedEvent;
        public event Action CySelectedEvent;
        public event Action ZmSelectedEvent;
        public event Action XmSelectedEvent;
        public event Action TySelectedEvent;

        /// <summary>
        /// Each list starts empty rather than null, so SetConfig and the clearing loops can
        /// enumerate it before data is assigned. Replacing a list through its setter raises a
        /// change for the new instance.
        /// </summary>
        private ObservableCollection<ProductItemModel> _itemListCy = new ObservableCollection<ProductItemModel>();
        private ObservableCollection<ProductItemModel> _itemListLs = new ObservableCollection<ProductItemModel>();
        private ObservableCollection<ProductItemModel> _itemListZm = new ObservableCollection<ProductItemModel>();
        private ObservableCollection<ProductItemModel> _itemListTy = new ObservableCollection<ProductItemModel>();
        private ObservableCollection<ProductItemModel> _itemListXm = new ObservableCollection<ProductItemModel>();

        public ObservableCollection<ProductItemModel> ItemListCy
        {
            get { return _itemListCy; }
            set { _itemListCy = value; this.OnPropertyChanged("ItemListCy"); }
        }
        public ObservableCollection<ProductItemModel> ItemListLs
        {
            get { return _itemListLs; }
            set { _itemListLs = value; this.OnPropertyChanged("ItemListLs"); }
        }
        public ObservableCollection<ProductItemModel> ItemListZm
        {
            get { return _itemListZm; }
            set { _itemListZm = value; this.OnPropertyChanged("ItemListZm"); }
        }
        public ObservableCollection<ProductItemModel> ItemListTy
        {
            get { return _itemListTy; }
            set { _itemListTy = value; this.OnPropertyChanged("ItemListTy"); }
        }
        public ObservableCollection<ProductItemModel> ItemListXm
        {
            get { return _itemListXm; }
            set { _itemListXm = value; this.OnPropertyChanged("ItemListXm"); }
        }



        /// <summary>
        /// Set true by SetConfig when the stored code is not found in Cy, Ls or Zm, even if the Xm
        /// lookup then also fails.
        /// </summary>
        private bool _isXmVisibility;

        public bool IsXmVisibility
        {
            get { return _isXmVisibility; }
            set { _isXmVisibility = value; this.OnPropertyChanged("IsXmVisibility"); }
        }
        /// <summary>
        /// SetConfig makes this false for Configed and true for either NotConfig status. Any other
        /// status leaves it unchanged.
        /// </summary>
        private bool _isEnabled;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; this.OnPropertyChanged("IsEnabled"); }
        }

        /// <summary>
        /// Only the matched item's IsChecked is set. No SelectedItem* property is assigned, so
        /// SelectedItem stays null until a setter is used.
        /// </summary>
        public override void SetConfig()
        {
            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed)
            {
                IsEnabled = false;
                string prodCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                string prodCodeExt = SystemSetConfigHelper.Current.SystemSetModel.Product.CodeExt;
                ProductItemModel selectProduct=null;

                // With an extension present, an item must match both Code and CodeExt.
                if (!string.IsNullOrWhiteSpace(prodCodeExt))
                {
                    //先匹配零售 在匹配通用
                    if (selectProduct == null && ",27,".Contains("," + prodCode + ","))
                    {
                        // This is reached only when the code is exactly 27. Wrapping in commas
                        // turns "27" into ",27,", which matches, while "2" becomes ",2,", which
                        // does not.
                        selectProduct = ItemListLs.Where(n => n.Code == prodCode && n.CodeExt == prodCodeExt).FirstOrDefault();
                    }
                    // Ty is the fallback for every code with an extension, including 27 when Ls
                    // holds no item matching both fields.
                    if (selectProduct == null)
                        selectProduct = ItemListTy.Where(n => n.Code == prodCode && n.CodeExt == prodCodeExt).FirstOrDefault();
                }
                else
                {

                    //存银--零售--自助--最后是行业默认
                    selectProduct = ItemListCy.Where(n => n.Code == prodCode).FirstOrDefault();
                    if (selectProduct == null)
                        selectProduct = ItemListLs.Where(n => n.Code == prodCode).FirstOrDefault();
                    if (selectProduct == null)
                        selectProduct = ItemListZm.Where(n => n.Code == prodCode).FirstOrDefault();
                    // Cy, Ls and Zm are searched by Code alone, in that order, so the first list
                    // holding the code wins. Reaching this point always shows the Xm section.
                    if (selectProduct == null)//行业默认
                    {
                        selectProduct = ItemListXm.Where(n => n.Code == prodCode).FirstOrDefault();
                        IsXmVisibility = true;
                    }
                }

                // If no list matches, nothing is checked, but IsEnabled has already been set to
                // false.
                if (selectProduct != null)
                {
                    selectProduct.IsChecked = true;//添加checked    
                }
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigNotExistsSet | SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigExistsSet)
            {
                IsEnabled = true;
            }

        }


        #region item属性
        /// <summary>
        /// 行业自动 互斥
        /// </summary>
        private ProductItemModel _selectedItemZm;
        public ProductItemModel SelectedItemZm
        {
            get { return _selectedItemZm; }
            set
            {
                // Passing false for zm keeps this group and clears the other four. The clear
                // assigns null to their setters, which skip this branch, so the setters do not
                // recurse.
                if (value != null)//选中自动必定取消其他选中
                {
                    SetSelectedItemStatusForNull(false, true, true, true,true);
                }
                _selectedItemZm = value; this.OnPropertyChanged("SelectedItemZm");
            }
        }
        private ProductItemModel _selectedItemTy;
        public ProductItemModel SelectedItemTy
        {
            get { return _selectedItemTy; }
            set
            {
                if (value != null)//选中通用必定取消其他选中
                {
                    // The flag order is zm, ls, cy, xm, ty, so a false last argument keeps Ty.
                    SetSelectedItemStatusForNull(true, true, true, true, false);
                }
                _selectedItemTy = value; this.OnPropertyChanged("SelectedItemTy");
            }
        }
        private ProductItemModel _selectedItemLs;
        public ProductItemModel SelectedItemLs
        {
            get { return _selectedItemLs; }
            set
            {
                if (value != null)//选中零售必定取消其他选中
                {
                    SetSelectedItemStatusForNull(true, false, true, true,true);
                }
                _selectedItemLs = value; this.OnPropertyChanged("SelectedItemLs");

            }
        }
        private ProductItemModel _selectedItemCy;
        public ProductItemModel SelectedItemCy
        {
            get { return _selectedItemCy; }
            set
            {
                if (value != null)//选中存银行业必定取消其他选中
                {
                    SetSelectedItemStatusForNull(true, true, false, true,true);
                }
                _selectedItemCy = value; this.OnPropertyChanged("SelectedItemCy");
            }
        }
        private ProductItemModel _selectedItemXm;
        public ProductItemModel SelectedItemXm
        {
            get { return _selectedItemXm; }
            set
            {
                if (value != null)//选中行业必定取消其他选中
                {
                    SetSelectedItemStatusForNull(true, true, true, false,true);
                }
                _selectedItemXm = value; this.OnPropertyChanged("SelectedItemXm");
            }
        }

        public ProductItemModel SelectedItem
        {
            get
            {
                // The Cy, Ls, Zm, Ty, Xm priority would matter only if several were set; through
                // the setters, at most one group is non-null at a time. No change notification is
                // raised for this property, so it must be read on demand.
                if (SelectedItemCy != null) return SelectedItemCy;
                if (SelectedItemLs != null) return SelectedItemLs;
                if (SelectedItemZm != null) return SelectedItemZm;
                if (SelectedItemTy != null) return SelectedItemTy;
                if (SelectedItemXm != null) return SelectedItemXm;
                return null;
            }
            
        }




        /// <summary>
        /// A true flag unchecks every item in that list and nulls its selection. A false flag
        /// leaves that group alone and, when the status is Configed and a handler exists, raises
        /// its event. Groups are handled in the order Zm, Ty, Ls, Cy, Xm rather than in parameter
        /// order, so the kept group's event fires after earlier groups are cleared but before later
        /// ones.
        /// </summary>
        private void SetSelectedItemStatusForNull(bool zmStatus, bool lsStatus, bool cyStatus, bool xmStatus,bool tyStatus)
        {
            if (zmStatus)
            {
                foreach (var tt in ItemListZm)
                {
                    // Clearing IsChecked as well as the selection stops an item checked by
                    // SetConfig from staying marked once another group is picked.
                    tt.IsChecked = false;
                }
                SelectedItemZm = null;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && ZmSelectedEvent != null)
            {
                ZmSelectedEvent();
            }

            if (tyStatus)
            {
                foreach (var tt in ItemListTy)
                {
                    tt.IsChecked = false;
                }
                SelectedItemTy = null;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && TySelectedEvent != null)
            {
                TySelectedEvent();
            }


            if (lsStatus)
            {
                foreach (var ll in ItemListLs)
                {
                    ll.IsChecked = false;
                }
                SelectedItemLs = null;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && LsSelectedEvent != null)
            {
                LsSelectedEvent();
            }

            if (cyStatus)
            {
                foreach (var cc in ItemListCy)
                {
                    cc.IsChecked = false;
                }
                SelectedItemCy = null;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && CySelectedEvent != null)
            {
                CySelectedEvent();
            }

            if (xmStatus)
            {
                foreach (var xx in ItemListXm)
                {
                    xx.IsChecked = false;
                }
                SelectedItemXm = null;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && XmSelectedEvent != null)
            {
                XmSelectedEvent();
            }
        } 
        #endregion
    }
}
