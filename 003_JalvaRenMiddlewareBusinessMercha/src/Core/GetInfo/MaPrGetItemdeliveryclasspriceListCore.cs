/*
 * Holds only a lazily created shared instance of this AccessTokenBaseBLL subclass and declares no
 * methods of its own.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetItemdeliveryclasspriceListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemdeliveryclasspriceListCore instanse;
        public static MaPrGetItemdeliveryclasspriceListCore Instance
        {
            // The first read creates and stores the object, and later reads return that same one.
            get { if (instanse == null) instanse = new MaPrGetItemdeliveryclasspriceListCore(); return instanse; }
        }
        #endregion
    }
}
