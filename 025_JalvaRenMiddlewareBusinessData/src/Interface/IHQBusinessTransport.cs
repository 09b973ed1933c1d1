using JalvaRen.Middleware.Model.Data.Boss;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 总部库按门店、时间戳分批取出待上传的数据(kmbossreport_pr_sync_data)
    /// </summary>
    public interface IHQBusinessTransport
    {
        List<vipinfo> DataUploadByVipInfo(HQDataUploadQueryModel query, ref string timeStamp);

        List<tableinfo> DataUploadByTableInfo(HQDataUploadQueryModel query, ref string timeStamp);

        List<inoutflow> DataUploadByInOutFlow(HQDataUploadQueryModel query, ref string timeStamp);

        List<foodstock> DataUploadByFoodStock(HQDataUploadQueryModel query, ref string timeStamp);

        List<VipReport> DataUploadByVipReport(HQDataUploadQueryModel query, ref string timeStamp);

        /// <summary>
        /// 日结后小票：主档、明细、付款一次取出，共用一个时间戳
        /// </summary>
        void DataUploadByBill(HQDataUploadQueryModel query, ref List<foodbill> foodbillList, ref List<foodbills> foodbillsList, ref List<billpay> billpayList, ref string timeStamp);

        /// <summary>
        /// 未日结小票
        /// </summary>
        void DataUploadBybill0(HQDataUploadQueryModel query, ref List<foodbill0> foodbill0List, ref List<foodbills0> foodbills0List, ref List<billpay0> billpay0List, ref string timeStamp);

        /// <summary>
        /// 营业报表与外卖统计(日结后)
        /// </summary>
        void DataUploadByXddBill(HQDataUploadQueryModel query, ref List<BusinessReport> businessReportList, ref List<XddBill> xddBillList, ref string timeStamp);

        /// <summary>
        /// 营业报表与外卖统计(未日结)
        /// </summary>
        void DataUploadByXddBill0(HQDataUploadQueryModel query, ref List<BusinessReport> businessReportList, ref List<XddBill> xddBillList, ref string timeStamp);

    }
}
