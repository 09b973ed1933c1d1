/*
 * Region data access for product codes 18, 4, 19, 21 and 29, which AbsRegionDI.Create maps here.
 * It queries through the default database helper.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.RegionDI
{
    public class RegionBLDProDI : AbsRegionDI
    {
        public override JalvaRen.Middleware.Common.Imp.Sys.DB.AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
