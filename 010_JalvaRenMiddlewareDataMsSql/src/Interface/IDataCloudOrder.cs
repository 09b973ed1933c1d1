using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    /// <summary>
    /// 云订单操作接口
    /// </summary>
    public interface IDataCloudOrder
    {
        /// <summary>
        /// 云订单调用
        /// </summary>
        /// <param name="paramModel">泛型参数模型</param>
        System.Data.DataSet DataCall(CloudOrderModel paramModel, string dbConfig);
    }
}
