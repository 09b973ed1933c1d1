/*
 * Runs the mini-program cloud order query in the data layer and returns the resulting DataSet as
 * success WCFResult JSON; query exceptions are not caught here, and Wcf_QueryMPCloudOrder catches
 * them.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Data;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 小程序云订单：查询结果(DATA_1、DATA_2…)以 WCFResult 的 JSON 返回
    /// </summary>
    public class BusinessMPCloudOrderImp : IBusinessMPCloudOrder
    {
        public string DataCall(MPCloudOrderModel model, string dbConfig)
        {
            DataSet ds = DataFactory.CreateDataMPCloudOrder().DataCall(model, dbConfig);
            return new WCFResult<DataSet>().Success(ds).ToJson();
        }
    }
}
