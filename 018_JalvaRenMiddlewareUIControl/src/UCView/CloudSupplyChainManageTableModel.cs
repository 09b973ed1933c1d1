/*
 * Supplier row for the cloud supply chain grid. It holds plain auto-properties without change
 * notification, so a bound view shows each value as it was when bound.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 云供应链运营管理列表的一行(供应商)：是否已绑定与行上的授权码、解绑、微信绑定、查看绑定命令
    /// </summary>
    public class CloudSupplyChainManageTableModel : BaseViewModel
    {
        public bool IsBinding { get; set; }

        public string SupplierCode { get; set; }

        public string SupplierName { get; set; }

        /// <summary>
        /// 采购员
        /// </summary>
        public string Buyer { get; set; }

        /// <summary>
        /// 供应商联系人
        /// </summary>
        public string SupMan { get; set; }

        /// <summary>
        /// None of the four commands is created here; each stays null until the list builder
        /// assigns it.
        /// </summary>
        public ICommand GrantCodeCommand { get; set; }

        public ICommand UnBindingCommand { get; set; }

        public ICommand WeiXinBindingCommand { get; set; }

        public ICommand LookBindingItemCommand { get; set; }
    }
}
