/*
 * Every upload method goes through Fetch. It copies the query's customer id, batch size, timestamp
 * and time window into a DataUploadModel and asks the data layer's DataUpload for one list per
 * requested type, in that order. Single-list methods cast the first element. The bill and Xdd
 * methods split two or three lists into out parameters by position.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 从本地业务库取待上传数据：同步过程按 Type(DataUploadType)返回一个或多个结果集，
    /// 输出参数 @LastTimeStamp 为本批的最大时间戳
    /// </summary>
    public class BusinessTransportImp : IBusinessTransport
    {
        public List<vipinfo> DataUploadByVipInfo(DataUploadQueryModel query, out string timeStamp)
        {
            // A missing result or a list of another type yields null rather than an exception:
            // Fetch fills a missing result with nulls, and "as" gives null on a type mismatch.
            return Fetch(DataUploadType.vipinfo, query, new[] { typeof(vipinfo) }, out timeStamp)[0] as List<vipinfo>;
        }

        public List<tableinfo> DataUploadByTableInfo(DataUploadQueryModel query, out string timeStamp)
        {
            return Fetch(DataUploadType.tableinfo, query, new[] { typeof(tableinfo) }, out timeStamp)[0] as List<tableinfo>;
        }

        public List<inoutflow> DataUploadByInOutFlow(DataUploadQueryModel query, out string timeStamp)
        {
            return Fetch(DataUploadType.inoutflow, query, new[] { typeof(inoutflow) }, out timeStamp)[0] as List<inoutflow>;
        }

        public List<foodstock> DataUploadByFoodStock(DataUploadQueryModel query, out string timeStamp)
        {
            return Fetch(DataUploadType.foodstock, query, new[] { typeof(foodstock) }, out timeStamp)[0] as List<foodstock>;
        }

        public List<VipReport> DataUploadByVipReport(DataUploadQueryModel query, out string timeStamp)
        {
            return Fetch(DataUploadType.vipreport, query, new[] { typeof(VipReport) }, out timeStamp)[0] as List<VipReport>;
        }

        public void DataUploadByBill(DataUploadQueryModel query, out List<foodbill> foodbillList, out List<foodbills> foodbillsList, out List<billpay> billpayList, out string timeStamp)
        {
            // The Type array order must match the order in which the data layer returns the lists,
            // because objs is read by index 0, 1 and 2.
            object[] objs = Fetch(DataUploadType.bill, query, new[] { typeof(foodbill), typeof(foodbills), typeof(billpay) }, out timeStamp);
            foodbillList = objs[0] as List<foodbill>;
            foodbillsList = objs[1] as List<foodbills>;
            billpayList = objs[2] as List<billpay>;
        }

        public void DataUploadBybill0(DataUploadQueryModel query, out List<foodbill0> foodbill0List, out List<foodbills0> foodbills0List, out List<billpay0> billpay0List, out string timeStamp)
        {
            // bill0 uses the same three-list layout with the 0-suffixed types.
            object[] objs = Fetch(DataUploadType.bill0, query, new[] { typeof(foodbill0), typeof(foodbills0), typeof(billpay0) }, out timeStamp);
            foodbill0List = objs[0] as List<foodbill0>;
            foodbills0List = objs[1] as List<foodbills0>;
            billpay0List = objs[2] as List<billpay0>;
        }

        public void DataUploadByXddBill(DataUploadQueryModel query, out List<BusinessReport> businessReportList, out List<XddBill> xddBillList, out string timeStamp)
        {
            // The business report list comes first and the Xdd bill list second; the two Xdd
            // methods differ only in the type string.
            object[] objs = Fetch(DataUploadType.xddbill, query, new[] { typeof(BusinessReport), typeof(XddBill) }, out timeStamp);
            businessReportList = objs[0] as List<BusinessReport>;
            xddBillList = objs[1] as List<XddBill>;
        }

        public void DataUploadByXddBill0(DataUploadQueryModel query, out List<BusinessReport> businessReportList, out List<XddBill> xddBillList, out string timeStamp)
        {
            object[] objs = Fetch(DataUploadType.xddbill0, query, new[] { typeof(BusinessReport), typeof(XddBill) }, out timeStamp);
            businessReportList = objs[0] as List<BusinessReport>;
            xddBillList = objs[1] as List<XddBill>;
        }

        /// <summary>
        /// Both demo data methods pass dbConfig straight to the data layer and return nothing.
        /// </summary>
        public void YS_DemoData(string dbConfig)
        {
            DataFactory.CreateDataTransport().YS_DemoData(dbConfig);
        }

        public void YS_NewDemoData(string dbConfig)
        {
            DataFactory.CreateDataTransport().YS_NewDemoData(dbConfig);
        }

        /// <summary>
        /// Unlike the retail stock upload, no dbConfig is passed here, and TimeBegin and TimeEnd
        /// are also forwarded.
        /// </summary>
        private object[] Fetch(string type, DataUploadQueryModel query, Type[] types, out string timeStamp)
        {
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataTransport().DataUpload(new DataUploadModel()
            {
                Type = type,
                Custid = query.Custid,
                Size = query.Size,
                TimeStamp = query.TimeStamp,
                TimeBegin = query.TimeBegin,
                TimeEnd = query.TimeEnd
            }, types, ref outputs);
            // timeStamp is null when no output came back or when the first output is not a string.
            timeStamp = outputs != null && outputs.Length > 0 ? outputs[0] as string : null;
            // A null result becomes an array of nulls sized to the requested types, for example
            // three for bill, so callers can index every position without a null check on the
            // array.
            return objs ?? new object[types.Length];
        }
    }
}
