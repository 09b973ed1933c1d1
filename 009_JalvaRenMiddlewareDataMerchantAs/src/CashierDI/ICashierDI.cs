/*
 * Contract for the cashier lookup, which returns typed cashier rows changed since a row version
 * for one branch.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CashierDI
{
    /// <summary>
    /// 收银员查询
    /// </summary>
    public interface ICashierDI
    {
        ReturnModel<List<MaPrGetCashierResp>> GetCashierList(string rowVersion, string branchNo);
    }
}
