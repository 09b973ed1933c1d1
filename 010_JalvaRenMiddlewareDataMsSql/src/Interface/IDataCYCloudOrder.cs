using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    /// <summary>
    /// CY云订单操作接口
    /// </summary>
    public interface IDataCYCloudOrder
    {
        /// <summary>
        /// CY云订单调用
        /// </summary>
        /// <param name="paramModel">泛型参数模型</param>
        System.Data.DataSet DataCall(CYCloudOrderModel paramModel, string dbConfig);
    }
}
