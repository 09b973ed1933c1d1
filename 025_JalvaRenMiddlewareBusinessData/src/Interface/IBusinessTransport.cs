using JalvaRen.Middleware.Model.Data.Boss;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 从本地业务库按时间戳分批取出待上传的数据(kmbossreport_pr_sync_data)
    /// </summary>
    public interface IBusinessTransport
    {
        List<vipinfo> DataUploadByVipInfo(DataUploadQueryModel query, out string timeStamp);

        List<tableinfo> DataUploadByTableInfo(DataUploadQueryModel query, out string timeStamp);

        List<inoutflow> DataUploadByInOutFlow(DataUploadQueryModel query, out string timeStamp);

        List<foodstock> DataUploadByFoodStock(DataUploadQueryModel query, out string timeStamp);

        List<VipReport> DataUploadByVipReport(DataUploadQueryModel query, out string timeStamp);

        /// <summary>
        /// 日结后小票：主档、明细、付款一次取出，共用一个时间戳
        /// </summary>
        void DataUploadByBill(DataUploadQueryModel query, out List<foodbill> foodbillList, out List<foodbills> foodbillsList, out List<billpay> billpayList, out string timeStamp);

        /// <summary>
        /// 未日结小票
        /// </summary>
        void DataUploadBybill0(DataUploadQueryModel query, out List<foodbill0> foodbill0List, out List<foodbills0> foodbills0List, out List<billpay0> billpay0List, out string timeStamp);

        /// <summary>
        /// 营业报表与外卖统计(日结后)
        /// </summary>
        void DataUploadByXddBill(DataUploadQueryModel query, out List<BusinessReport> businessReportList, out List<XddBill> xddBillList, out string timeStamp);

        /// <summary>
        /// 营业报表与外卖统计(未日结)
        /// </summary>
        void DataUploadByXddBill0(DataUploadQueryModel query, out List<BusinessReport> businessReportList, out List<XddBill> xddBillList, out string timeStamp);

        /// <summary>
        /// 生成演示/汇总数据
        /// </summary>
        void YS_DemoData(string dbConfig);

        void YS_NewDemoData(string dbConfig);
    }
}
