/*
 * Contract for customer lookups: the customer list since a row version, returned as raw result
 * sets, and the wholesale price classes for a request, returned as a typed list.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI
{
    /// <summary>
    /// 客户资料查询
    /// </summary>
    public interface ICustomerDI
    {
        ReturnModel<DataSet> GetCustomerList(string rowVersion);

        ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>> GetCustomerPifaPriceClassList(MaPrGetCustomerPifaPriceClassListReq req);
    }
}
