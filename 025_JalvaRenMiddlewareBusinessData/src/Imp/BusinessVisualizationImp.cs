/*
 * Starts the retail summary used by the data screens; the summary work is done by the data layer's
 * RetailDataSummary.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Data.MsSql.Factory;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 数据可视化：大屏汇总在业务库执行，云端经双工(Visualization_Duplex)取数
    /// </summary>
    public class BusinessVisualizationImp : IBusinessVisualization
    {
        public void RetailDataSummary()
        {
            DataFactory.CreateDataVisualization().RetailDataSummary();
        }
    }
}
