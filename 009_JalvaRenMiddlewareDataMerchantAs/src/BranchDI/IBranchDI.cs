/*
 * Branch-list contract: the incremental typed list filtered by row version, and the raw list of
 * branches an operator may see.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BranchDI
{
    /// <summary>
    /// 门店数据访问
    /// </summary>
    public interface IBranchDI
    {
        ReturnModel<List<MaPrGetBranchListResp>> GetBranchList(string rowVersion);

        ReturnModel<DataSet> GetBranchList2(string operId);
    }
}
