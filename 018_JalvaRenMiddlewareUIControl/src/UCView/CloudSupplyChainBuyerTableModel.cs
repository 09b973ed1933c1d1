/*
 * Buyer row for the cloud supply chain grid. It holds plain auto-properties and row commands that
 * the list builder assigns, so edits after binding aren't announced to the view.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 云供应链采购商管理列表的一行(采购员)：绑定人、是否已绑定与行上的解绑、微信绑定命令
    /// </summary>
    public class CloudSupplyChainBuyerTableModel : BaseViewModel
    {
        public string BindingPeople { get; set; }

        public string BuyerCode { get; set; }

        public string BuyerName { get; set; }

        public bool IsBinding { get; set; }

        public ICommand UnBindingCommand { get; set; }

        public ICommand WeiXinBindingCommand { get; set; }
    }
}
