/*
 * Keeps the latest database upload status for each customer and branch in RuntimeCache, under the
 * key CustId#BranchNo. Both setters read the cached entry first. On a miss they create a record
 * whose CreateTime and LastUpdateTime are both now; on a hit they update Status, Msg and
 * LastUpdateTime in place. Either way the record is written back, and the two setters differ only
 * in the expiry they pass to the cache.
 */
using System;
using System.Configuration;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile
{
    public class AppDBStatusHelper
    {
        /// <summary>
        /// Read once when the type initialises. A missing setting falls back to the literal, but a
        /// non-numeric setting makes Convert.ToInt32 throw during type initialisation.
        /// </summary>
        public static int AppDBStatusTime=Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["AppDBStatusTime"]??"21600000");// 5400000ms=1.5h;21600000ms=6h

        private static AppDBStatusHelper instanse = null;
        /// <summary>
        /// Created on first access and reused for every later call.
        /// </summary>
        public static AppDBStatusHelper Current
        {
            get
            {
                if (instanse == null)
                    instanse = new AppDBStatusHelper();
                return instanse;
            }
        }
        public void SetAppDBStatus(string CustId,string BranchNo,string Status,string Msg)
        {
            // For example, CustId "1001" and BranchNo "01" give the key "1001#01", so each branch
            // of a customer has its own status entry.
            string keytag = CustId + "#" + BranchNo;
            AppDBStatusResp model = RuntimeCache.Instance.Get<AppDBStatusResp>(keytag);
            if (model == null)
            {
                try
                {
                    model = new AppDBStatusResp()
                    {
                        CustId = CustId,
                        BranchNo = BranchNo,
                        Status = Status,
                        LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Msg=Msg
                    };
                    if (model != null)
                    {
                        RuntimeCache.Instance.Set<AppDBStatusResp>(keytag, model, AppDBStatusTime);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // CreateTime is not touched here, so it keeps the time of the first status written
                // under this key.
                model.Status = Status;
                model.Msg = Msg;
                model.LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                RuntimeCache.Instance.Set<AppDBStatusResp>(keytag, model, AppDBStatusTime);
            }
        }
        public void SetAppDBStatusSoon(string CustId, string BranchNo, string Status, string Msg)
        {
            string keytag = CustId + "#" + BranchNo;
            AppDBStatusResp model = RuntimeCache.Instance.Get<AppDBStatusResp>(keytag);
            if (model == null)
            {
                try
                {
                    model = new AppDBStatusResp()
                    {
                        CustId = CustId,
                        BranchNo = BranchNo,
                        Status = Status,
                        LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Msg = Msg
                    };
                    if (model != null)
                    {
                        // Passes 5 as the expiry instead of AppDBStatusTime, so a status set
                        // through this method leaves the cache far sooner than one set through
                        // SetAppDBStatus.
                        RuntimeCache.Instance.Set<AppDBStatusResp>(keytag, model, 5);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                model.Status = Status;
                model.Msg = Msg;
                model.LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                RuntimeCache.Instance.Set<AppDBStatusResp>(keytag, model, 5);
            }
        }
    }
}
