/*
 * Rows read from the head-office database are uploaded for a branch the caller names. Each public
 * method only supplies its cloud action name and forwards to the generic Upload, which posts to
 * DataSync. Every payload carries the customer id from the system configuration, the branch number
 * and time stamp passed in, and the rows as Data. Only the result code and message come back.
 * BusinessReport and XddBill rows each go to two actions; the names ending in 0 are separate
 * actions for the same row type.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 总部库按门店上传：与本店上传相同的接口，门店号取调用方传入的门店
    /// </summary>
    public class HQBusinessDataUploadImp : IHQBusinessDataUpload
    {
        public KmmResultBase SyncVipInfo(List<vipinfo> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncVipInfo", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncTableInfo(List<tableinfo> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncTableInfo", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncInoutFlow(List<inoutflow> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncInoutFlow", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncFoodStock(List<foodstock> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncFoodStock", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncVipReport(List<VipReport> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncVipReport", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncFoodBill(List<foodbill> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncFoodBill", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncFoodBills(List<foodbills> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncFoodBills", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncBillPay(List<billpay> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncBillPay", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncFoodBill0(List<foodbill0> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncFoodBill0", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncFoodBills0(List<foodbills0> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncFoodBills0", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncBillPay0(List<billpay0> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncBillPay0", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncBusinessReport(List<BusinessReport> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncBusinessReport", datas, timeStamp, branchNo);
        }

        /// <summary>
        /// Same row type as SyncBusinessReport. Only the action name differs, so the method the
        /// caller picks decides where the rows go.
        /// </summary>
        public KmmResultBase SyncBusinessReport0(List<BusinessReport> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncBusinessReport0", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncXddBill(List<XddBill> datas, string timeStamp, string branchNo)
        {
            return Upload("SyncXddBill", datas, timeStamp, branchNo);
        }

        public KmmResultBase SyncXddBill0(List<XddBill> datas, string timeStamp, string branchNo)
        {
            // Same row type as SyncXddBill, sent under its own action name.
            return Upload("SyncXddBill0", datas, timeStamp, branchNo);
        }

        /// <summary>
        /// ClientCode goes through Convert.ToInt32. A non-numeric code throws FormatException
        /// before any request is sent, and a null code becomes 0. The anonymous object serializes
        /// with the names CustId, BranchNo, TimeStamp and Data, and a null datas list is sent as a
        /// null Data.
        /// </summary>
        private KmmResultBase Upload<T>(string action, List<T> datas, string timeStamp, string branchNo)
        {
            return CloudApiHelper.Post(RequestUrl.DataSync, action, new
            {
                CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                BranchNo = branchNo,
                TimeStamp = timeStamp,
                Data = datas
            });
        }
    }
}
