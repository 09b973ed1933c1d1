using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 修改应用账户：与新增相同的字段，保存到云端(ClientSync/UpdateAccountInfo)，
    /// 成功后发出AccountInfoUpdateFinish让授权设置页刷新
    /// </summary>
    public class AccountInfoUpdateViewModel : AccountInfoAddViewModel
    {
        public AccountInfoUpdateViewModel(IWaitCircle waitCircle, Window owner)
            : base(waitCircle, owner)
        {
        }

        protected override string SaveAction { get { return "UpdateAccountInfo"; } }

        protected override string FinishTurnId { get { return SystemTurnIdHelper.AccountInfoUpdateFinish; } }
    }
}
