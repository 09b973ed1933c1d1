using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 小程序云订单查询
    /// </summary>
    public interface IBusinessMPCloudOrder
    {
        /// <summary>
        /// 执行查询，返回 WCFResult 的 JSON
        /// </summary>
        string DataCall(MPCloudOrderModel model, string dbConfig);
    }
}
