/*
 * Row for the self-checkout bag list. All members are auto-properties, so changes after binding
 * raise no PropertyChanged even though the class derives from BaseViewModel.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 自助收银购物袋列表的一行：购物袋商品与行上的删除命令
    /// </summary>
    public class BagsiteminfoUiData : BaseViewModel
    {
        public int Id { get; set; }

        public string ItemName { get; set; }

        public decimal ItemPrice { get; set; }

        public string ItemSubNo { get; set; }

        public string ItemNo { get; set; }

        public string ItemSize { get; set; }

        public string UnitNo { get; set; }

        /// <summary>
        /// Set by whoever builds the row; this class never assigns it.
        /// </summary>
        public ICommand DeleteItemCommand { get; set; }
    }
}
