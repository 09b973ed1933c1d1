/*
 * Binds the template queries of AbsBusinessTemplateDI to the default database by returning
 * AbsHelper.CreateDefaultDBHelper from GetDBHelper on every call.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI
{
    public class BusinessTemplateDefaultDI : AbsBusinessTemplateDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        } 
    }
}
