/*
 * Reuses all of GwdAddViewModel's validation, background save and events, and overrides only Save
 * so the bag item is written through AddBagsiteminfoByDb.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.PDA;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 新自助收银购物袋录入：与扫码购相同的字段，保存到本地业务库(AddBagsiteminfoByDb)
    /// </summary>
    public class NGwdAddViewModel : GwdAddViewModel
    {
        public NGwdAddViewModel(IWaitCircle waitCircle)
            : base(waitCircle)
        {
        }

        protected override bool Save(bagsiteminfo info)
        {
            // The bool is returned as is; false makes the base class show its save-failure alert.
            return new ZzgConfigInfoRemote().AddBagsiteminfoByDb(null, info);
        }
    }
}
