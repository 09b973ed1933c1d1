/*
 * Returns all regions from one SQL Server procedure, wrapped in the ReturnModel that DBHelper
 * builds.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 区域档案(过程pda_pr_get_region_info)
    /// </summary>
    public class BitRegionInfo
    {
        public ReturnModel<List<Model.PDA.BitRegionInfo>> GetListByPage()
        {
            // No page number or size is taken. An empty parameter array is passed, and every row
            // the procedure yields is returned.
            return DBHelper.Instance.GetRMList<Model.PDA.BitRegionInfo>(ProcessRMType.SqlStore, "pda_pr_get_region_info", new DbPars[0], DbModelType.SqlServer, "");
        }
    }
}
