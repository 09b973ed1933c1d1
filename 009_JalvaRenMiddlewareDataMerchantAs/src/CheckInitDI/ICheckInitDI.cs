/*
 * Contract for the stocktaking batch lookup, which AbsCheckInitDI meets by running
 * ma_pr_get_check_init with the operator and check number.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CheckInitDI
{
    /// <summary>
    /// 盘点批次查询
    /// </summary>
    public interface ICheckInitDI
    {
        ReturnModel<List<MaPrGetCheckInitResp>> GetCheckInit(string operId, string checkNo);
    }
}
