/*
 * Uploads local store tables to the cloud DataSync endpoint. Each public method passes its action
 * name, its rows, the timestamp and the shop code from the current system settings to the private
 * Upload. Upload adds the customer id taken from the client code and posts one request per call.
 * Settings are read on every call, so a changed shop or client code takes effect on the next
 * upload. Methods ending in 0 use separate actions, even where the row type is shared, as with
 * BusinessReport and XddBill.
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
    /// 本店数据上传到云端 DataSync：接口名即方法名，请求带客户号、门店号、本批最大时间戳与数据
    /// </summary>
    public class BusinessDataUploadImp : IBusinessDataUpload
    {
        /// <summary>
        /// The action string must match the cloud action name exactly; it is passed through
        /// unchanged.
        /// </summary>
        public KmmResultBase SyncVipInfo(List<vipinfo> datas, string timeStamp)
        {
            return Upload("SyncVipInfo", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncTableInfo(List<tableinfo> datas, string timeStamp)
        {
            return Upload("SyncTableInfo", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncInoutFlow(List<inoutflow> datas, string timeStamp)
        {
            return Upload("SyncInoutFlow", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncFoodStock(List<foodstock> datas, string timeStamp)
        {
            return Upload("SyncFoodStock", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncVipReport(List<VipReport> datas, string timeStamp)
        {
            return Upload("SyncVipReport", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncFoodBill(List<foodbill> datas, string timeStamp)
        {
            return Upload("SyncFoodBill", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncFoodBills(List<foodbills> datas, string timeStamp)
        {
            return Upload("SyncFoodBills", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncBillPay(List<billpay> datas, string timeStamp)
        {
            return Upload("SyncBillPay", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncFoodBill0(List<foodbill0> datas, string timeStamp)
        {
            return Upload("SyncFoodBill0", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncFoodBills0(List<foodbills0> datas, string timeStamp)
        {
            return Upload("SyncFoodBills0", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncBillPay0(List<billpay0> datas, string timeStamp)
        {
            return Upload("SyncBillPay0", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncBusinessReport(List<BusinessReport> datas, string timeStamp)
        {
            return Upload("SyncBusinessReport", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        /// <summary>
        /// Same row type as SyncBusinessReport; only the action name tells the cloud which set of
        /// data this is.
        /// </summary>
        public KmmResultBase SyncBusinessReport0(List<BusinessReport> datas, string timeStamp)
        {
            return Upload("SyncBusinessReport0", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        public KmmResultBase SyncXddBill(List<XddBill> datas, string timeStamp)
        {
            return Upload("SyncXddBill", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        /// <summary>
        /// Same row type as SyncXddBill, told apart only by the action name SyncXddBill0.
        /// </summary>
        public KmmResultBase SyncXddBill0(List<XddBill> datas, string timeStamp)
        {
            return Upload("SyncXddBill0", datas, timeStamp, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
        }

        /// <summary>
        /// T is never inspected here; the rows are placed unchanged in the Data field of the
        /// request.
        /// </summary>
        private KmmResultBase Upload<T>(string action, List<T> datas, string timeStamp, string branchNo)
        {
            // For example, SyncFoodBill with three rows, timestamp "123" and shop 001 posts action
            // SyncFoodBill with BranchNo 001, TimeStamp 123 and a three-element Data array. An
            // empty list is not filtered out here, and a client code that Convert.ToInt32 rejects
            // throws before anything is posted.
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
