using JalvaRen.Middleware.Model.Data.CurrencyReport;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    /// <summary>
    /// 通用报表接口
    /// </summary>
    public interface IDataCurrencyReport
    {


        /// <summary>
        /// 获取门店列表(BranchList)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetBranchList(string dbConfig);
        /// <summary>
        /// 获取商品分类
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetGoodsClsList(string dbConfig);
        /// <summary>
        /// 销售管理账表(SaleManagement)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetSaleManagement(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 销售管理账表SetZSTSmTemp(SaleManagementZST)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetSaleManagementZST(CallOfflineDTO req, string dbConfig);
        /// <summary>
        /// 进销存报表(SaleReach)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetSaleReach(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 货场性能报表(GetFreightYard)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetFreightYard(CallOfflineDTO req, string dbConfig);
        /// <summary>
        /// 价格对比单(GetPriceBelt)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GetPriceBelt(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 会员购买表(GuestsAnalysis)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet GuestsAnalysis(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 库存账表(StockAnalysis)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet StockAnalysis(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 货场账表(FreightYardAnalysis)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet FreightYardAnalysis(CallOfflineDTO req, string dbConfig);
        /// <summary>
        /// 价格带账表(PriceZoneAnalysis)
        /// </summary>
        /// <returns></returns>
        System.Data.DataSet PriceZoneAnalysis(CallOfflineDTO req, string dbConfig);
        /// <summary>
        /// 畅销商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet GetSaleWellItem(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 滞销商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet GetSaleUnItem(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 主要商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet GetFilterItem(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 新品追踪
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet GetNewItem(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 设置主要商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet SetFilterItem(CallOfflineDTO req, string dbConfig);

        /// <summary>
        /// 多价格带
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        System.Data.DataSet PriceZoneAnalysisDetail(CallOfflineDTO req, string dbConfig);



        //获取报表进度模型列表
        List<SummaryRecord> GetSummaryRecordList();

        //执行汇总存储过程
        string ExecEeportSummary();

        //提交存储过程执行结果
        string ColseEeportSummary();
    }
}
