/*
 * Reuses the add view model's fields, checks and conversion, but saves through UpdateAccountInfo
 * and dispatches the update-finish event instead.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System.Linq;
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

        /// <summary>
        /// 授权类型由授权设置页保存，修改账户时沿用账户自己的授权类型
        /// </summary>
        protected override KmmResult<UpdateRes> Save(accountinfo account)
        {
            // Looks up the existing account by AccountId among those of CustId. If the reply has
            // no data or no match, own is null and GrantType is sent as null. AccountId must be
            // set by the caller, because the base constructor leaves it 0.
            var own = BusinessFactory.CreateBusinessBoss().GetAccountInfo(CustId).data?.FirstOrDefault(n => n.AccountId == account.AccountId);
            account.GrantType = own?.GrantType;
            return BusinessFactory.CreateBusinessBoss().UpdateAccountInfo(account);
        }

        protected override string FinishTurnId { get { return SystemTurnIdHelper.AccountInfoUpdateFinish; } }
    }
}
