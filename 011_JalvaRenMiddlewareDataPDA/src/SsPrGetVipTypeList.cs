/*
 * Returns the VIP type list from ss_pr_get_viptype_list through DBHelper.Instance with
 * ProcessRMType.SqlStore.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrGetVipTypeList
    {
        public ReturnModel<List<Model.PDA.SsPrGetVipType>> GetList()
        {
            // An empty array is passed, so the call sends no parameters.
            var pars = new DbPars[] {
            };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrGetVipType>(ProcessRMType.SqlStore, "ss_pr_get_viptype_list", pars);
        }
    }
}
