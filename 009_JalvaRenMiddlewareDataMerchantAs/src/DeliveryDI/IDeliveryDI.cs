/*
 * Contract for delivery bill lookups. Masters are found by approve date and branch. Lists come by
 * request or by date range and operator. Details and receiving info are found by sheet number.
 * Some calls return typed lists and others return raw DataSets, whose table layout the procedures
 * set.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI
{
    /// <summary>
    /// 配送单据查询
    /// </summary>
    public interface IDeliveryDI
    {
        ReturnModel<List<MaPrGetDeliveryMasterResp>> GetDeliveryMaster(string approveDate, string branchNo);

        ReturnModel<DataSet> GetDeliveryList(MaPrGetDeliveryListReq req);

        ReturnModel<DataSet> GetDeliveryInfo(string sheetNo);

        ReturnModel<DataSet> GetDeliveryOriList(string beginDate, string endDate, string operId);

        ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> GetDeliveryReceivingInfo(string sheetNo);

        ReturnModel<DataSet> GetDeliveryReceivingList(string beginDate, string endDate, string operId, string branchNo);
    }
}
