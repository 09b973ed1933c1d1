/*
 * Pending upload rows for one branch are read from the head-office database. Each public method
 * names a DataUploadType and lists the row types its result sets map to. The shared Fetch builds
 * the query model, calls the transport data layer and returns the sets in that order. Single-set
 * methods return the first list, while the bill and XDD methods fill their ref lists. Every call
 * overwrites timeStamp from the first output parameter, so the caller gets the mark for the batch
 * it just read.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 从总部库按门店取待上传数据(调用方给出门店号)：同步过程按 Type(DataUploadType)返回一个或多个结果集，
    /// 输出参数 @LastTimeStamp 为本批的最大时间戳
    /// </summary>
    public class HQBusinessTransportImp : IHQBusinessTransport
    {
        public List<vipinfo> DataUploadByVipInfo(HQDataUploadQueryModel query, ref string timeStamp)
        {
            // When the data layer returns nothing, Fetch's fallback slot is null, so this returns
            // null rather than an empty list. The same holds for the other single-set methods.
            return Fetch(DataUploadType.vipinfo, query, new[] { typeof(vipinfo) }, ref timeStamp)[0] as List<vipinfo>;
        }

        public List<tableinfo> DataUploadByTableInfo(HQDataUploadQueryModel query, ref string timeStamp)
        {
            return Fetch(DataUploadType.tableinfo, query, new[] { typeof(tableinfo) }, ref timeStamp)[0] as List<tableinfo>;
        }

        public List<inoutflow> DataUploadByInOutFlow(HQDataUploadQueryModel query, ref string timeStamp)
        {
            return Fetch(DataUploadType.inoutflow, query, new[] { typeof(inoutflow) }, ref timeStamp)[0] as List<inoutflow>;
        }

        public List<foodstock> DataUploadByFoodStock(HQDataUploadQueryModel query, ref string timeStamp)
        {
            return Fetch(DataUploadType.foodstock, query, new[] { typeof(foodstock) }, ref timeStamp)[0] as List<foodstock>;
        }

        public List<VipReport> DataUploadByVipReport(HQDataUploadQueryModel query, ref string timeStamp)
        {
            return Fetch(DataUploadType.vipreport, query, new[] { typeof(VipReport) }, ref timeStamp)[0] as List<VipReport>;
        }

        public void DataUploadByBill(HQDataUploadQueryModel query, ref List<foodbill> foodbillList, ref List<foodbills> foodbillsList, ref List<billpay> billpayList, ref string timeStamp)
        {
            // The type order decides the mapping: the first set is foodbill, the second foodbills,
            // the third billpay. Reordering this array without reordering the assignments below
            // would put rows into the wrong lists.
            object[] objs = Fetch(DataUploadType.bill, query, new[] { typeof(foodbill), typeof(foodbills), typeof(billpay) }, ref timeStamp);
            foodbillList = objs[0] as List<foodbill>;
            foodbillsList = objs[1] as List<foodbills>;
            billpayList = objs[2] as List<billpay>;
        }

        public void DataUploadBybill0(HQDataUploadQueryModel query, ref List<foodbill0> foodbill0List, ref List<foodbills0> foodbills0List, ref List<billpay0> billpay0List, ref string timeStamp)
        {
            object[] objs = Fetch(DataUploadType.bill0, query, new[] { typeof(foodbill0), typeof(foodbills0), typeof(billpay0) }, ref timeStamp);
            foodbill0List = objs[0] as List<foodbill0>;
            foodbills0List = objs[1] as List<foodbills0>;
            billpay0List = objs[2] as List<billpay0>;
        }

        public void DataUploadByXddBill(HQDataUploadQueryModel query, ref List<BusinessReport> businessReportList, ref List<XddBill> xddBillList, ref string timeStamp)
        {
            // Here the business report set comes first and the XDD bills second, unlike the bill
            // methods above.
            object[] objs = Fetch(DataUploadType.xddbill, query, new[] { typeof(BusinessReport), typeof(XddBill) }, ref timeStamp);
            businessReportList = objs[0] as List<BusinessReport>;
            xddBillList = objs[1] as List<XddBill>;
        }

        public void DataUploadByXddBill0(HQDataUploadQueryModel query, ref List<BusinessReport> businessReportList, ref List<XddBill> xddBillList, ref string timeStamp)
        {
            object[] objs = Fetch(DataUploadType.xddbill0, query, new[] { typeof(BusinessReport), typeof(XddBill) }, ref timeStamp);
            businessReportList = objs[0] as List<BusinessReport>;
            xddBillList = objs[1] as List<XddBill>;
        }

        /// <summary>
        /// Copies the query field by field into a new HQDataUploadModel and adds the type, so the
        /// caller's query object itself is not passed down.
        /// </summary>
        private object[] Fetch(string type, HQDataUploadQueryModel query, Type[] types, ref string timeStamp)
        {
            object[] outputs = null;
            object[] objs = DataFactory.CreateDataTransport().HQDataUpload(new HQDataUploadModel()
            {
                Type = type,
                CustId = query.CustId,
                BranchNo = query.BranchNo,
                Size = query.Size,
                TimeStamp = query.TimeStamp,
                TimeBegin = query.TimeBegin,
                TimeEnd = query.TimeEnd
            }, types, ref outputs);
            // timeStamp is replaced on every call. Missing outputs, or a first output that is not
            // a string (the as-cast fails), leave it null and drop the caller's previous value.
            timeStamp = outputs != null && outputs.Length > 0 ? outputs[0] as string : null;
            // The fallback has one null slot per requested type, so the callers' fixed indexes
            // stay in range.
            return objs ?? new object[types.Length];
        }
    }
}
