/*
 * Keeps short-lived status records in the process-wide RuntimeCache. It stores one AppDBStatusResp
 * per customer and branch, and one raw string per customer, branch, sheet type and sheet number.
 * Callers reach it through the shared Current instance. The two AppDBStatus setters share one key
 * and differ only in the expiry they pass. The sheet setter and getter must build identical keys.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class APIStatusHelper
    {
        private static APIStatusHelper instanse = null;
        /// <summary>
        /// Created lazily on the first read of Current and reused afterwards; the class has no
        /// instance fields, so all state lives in RuntimeCache.
        /// </summary>
        public static APIStatusHelper Current
        {
            get 
            {
                if (instanse == null)
                {
                    instanse = new APIStatusHelper();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 掉线写入多长时间,缺省为6小时（6*60*60*1000）
        /// </summary>
        public static int AppDBStatusTime = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["AppDBStatusTime"] ?? "21600000");
        /// <summary>
        /// Expiry comes from AppDBStatusTime, which is read from the AppDBStatusTime app setting
        /// when the class is first used; a non-numeric setting makes Convert.ToInt32 throw at that
        /// point.
        /// </summary>
        public void SetAppDBStatus(string CustId, string BranchNo,string Status,string Msg)
        {
            // The key is customer and branch joined by '#': CustId "C01" and BranchNo "B02" give
            // "C01#B02", and a null part concatenates as empty.
            string strkey = CustId + "#" + BranchNo;
            var hr = RuntimeCache.Instance.Get<AppDBStatusResp>(strkey);
            if (hr==null)
            {
                try
                {
                    // CreateTime is set only here, so it keeps the time of the first write while
                    // later calls change only LastUpdateTime.
                    hr = new AppDBStatusResp()
                    {
                        CustId = CustId,
                        BranchNo = BranchNo,
                        Status = Status,
                        LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        CreateTime= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Msg = Msg,
                    };
                    if (hr!=null)
                    {
                        RuntimeCache.Instance.Set<AppDBStatusResp>(strkey, hr, AppDBStatusTime);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // An existing record is changed in place and stored again under the same key with
                // this call's expiry argument; CustId, BranchNo and CreateTime stay as first
                // written.
                hr.Status = Status;
                hr.Msg = Msg;
                hr.LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                RuntimeCache.Instance.Set<AppDBStatusResp>(strkey, hr, AppDBStatusTime);
            }
        }

        /// <summary>
        /// 写入本地数据库状态，很快过期
        /// </summary>
        /// <param name="CustId"></param>
        /// <param name="BranchNo"></param>
        /// <param name="Status"></param>
        /// <param name="Msg"></param>
        public void SetAppDBStatusSoon(string CustId, string BranchNo, string Status, string Msg)
        {
            // Same key as SetAppDBStatus, so both methods read and overwrite one shared record;
            // only the expiry argument passed to Set differs.
            string strkey = CustId + "#" + BranchNo;
            var hr = RuntimeCache.Instance.Get<AppDBStatusResp>(strkey);
            if (hr == null)
            {
                try
                {
                    hr = new AppDBStatusResp()
                    {
                        CustId = CustId,
                        BranchNo = BranchNo,
                        Status = Status,
                        LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Msg = Msg,
                    };
                    if (hr != null)
                    {
                        // Expiry argument 5 here versus AppDBStatusTime in SetAppDBStatus, so
                        // whichever setter ran last supplies the expiry.
                        RuntimeCache.Instance.Set<AppDBStatusResp>(strkey, hr, 5);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                hr.Status = Status;
                hr.Msg = Msg;
                hr.LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                RuntimeCache.Instance.Set<AppDBStatusResp>(strkey, hr, 5);
            }
        }

		/// <summary>
        /// 队列存储数据
        /// </summary>
        /// <param name="CustId"></param>
        /// <param name="BranchNo"></param>
        /// <param name="SheetType"></param>
        /// <param name="SheetNo"></param>
        /// <param name="Data"></param>
        public void SetSheetStatus(string CustId, string BranchNo, string SheetType, string SheetNo, string Data)
        {
            // The 'apiqueuestatus#' prefix keeps sheet entries apart from the customer#branch
            // status keys; C01, B02, PO and 0001 give apiqueuestatus#C01#B02#PO#0001.
            string strkey = "apiqueuestatus#" + CustId + "#" + BranchNo + "#" + SheetType + "#" + SheetNo;
            try
            {
                // Null, empty or whitespace Data is skipped, so a blank call leaves any earlier
                // cached value in place.
                if (!string.IsNullOrWhiteSpace(Data))
                {
                    RuntimeCache.Instance.Set<string>(strkey, Data, 5);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取额队列数据
        /// </summary>
        /// <param name="CustId"></param>
        /// <param name="BranchNo"></param>
        /// <param name="SheetType"></param>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public string GetSheetStatus(string CustId, string BranchNo, string SheetType, string SheetNo)
        {
            // Must match the key format in SetSheetStatus exactly, or lookups miss entries written
            // there.
            string strkey = "apiqueuestatus#" + CustId + "#" + BranchNo + "#" + SheetType + "#" + SheetNo;
            try
            {
                var strret = RuntimeCache.Instance.Get<string>(strkey);
                return strret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
