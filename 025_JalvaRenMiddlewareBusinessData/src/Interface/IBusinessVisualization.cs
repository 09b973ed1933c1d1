namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 数据可视化(大屏)
    /// </summary>
    public interface IBusinessVisualization
    {
        /// <summary>
        /// 执行零售大屏汇总
        /// </summary>
        void RetailDataSummary();
    }
}
