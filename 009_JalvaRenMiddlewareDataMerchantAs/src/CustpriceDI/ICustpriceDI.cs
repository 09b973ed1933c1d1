/*
 * Contract for the paged customer price lookup, which AbsCustpriceDI meets by passing all six
 * arguments to ma_pr_get_custprice_list.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustpriceDI
{
    /// <summary>
    /// 客户价格查询
    /// </summary>
    public interface ICustpriceDI
    {
        ReturnModel<List<MaPrGetCustpriceListResp>> GetCustpriceList(string rowVersion, string itemId, string unitNo, int queryCount, string customerId, string branchNo);
    }
}
