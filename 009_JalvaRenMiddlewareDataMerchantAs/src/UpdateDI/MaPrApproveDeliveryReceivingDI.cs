/*
 * Holds a single MaPrApproveDeliveryReceivingDI reached through the static Instance property. The
 * backing field stays null until the first read. That read creates the object, and all following
 * reads hand back the same reference.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;

namespace JalvaRen.Middleware.Data.MerchantAssistant.UpdateDI
{
    public class MaPrApproveDeliveryReceivingDI
    {
        static MaPrApproveDeliveryReceivingDI instanse;

        public static MaPrApproveDeliveryReceivingDI Instance
        {
            get
            {
                // Construction happens only on this first access, not when the type loads.
                if (instanse == null)
                {
                    instanse = new MaPrApproveDeliveryReceivingDI();
                }
                return instanse;
            }
        }
    }
}
