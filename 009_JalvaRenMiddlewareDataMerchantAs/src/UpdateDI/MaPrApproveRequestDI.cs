/*
 * Exposes one MaPrApproveRequestDI via Instance. Reading Instance while the static field is null
 * constructs the object and saves it. Every read after the first returns the saved object.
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
using System.Data.SqlClient;

namespace JalvaRen.Middleware.Data.MerchantAssistant.UpdateDI
{
    public class MaPrApproveRequestDI
    {
        static MaPrApproveRequestDI instanse;

        public static MaPrApproveRequestDI Instance
        {
            get
            {
                // The object is created only on demand, at the first Instance read.
                if (instanse == null)
                {
                    instanse = new MaPrApproveRequestDI();
                }
                return instanse;
            }
        }
    }
}
