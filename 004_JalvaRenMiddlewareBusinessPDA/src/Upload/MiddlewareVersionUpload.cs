/*
 * Reports this middleware's version and its software-authorization details to the central service
 * by HTTP POST. Both reporting methods pick their targets the same way. For product code "15" they
 * find each customer group linked to a known data part and post once per branch of that customer.
 * Otherwise they post once, using the shop's own client and shop codes from configuration. POST
 * failures are logged, not thrown, and UploadSoftWareAuth also runs callers one at a time under a
 * named lock and keeps a static date so a completed upload happens once per calendar day.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using BranchDI = JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Data.PDA.VersionUpload;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.VersionUpload;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace JalvaRen.Middleware.Business.PDA.Upload
{
    public class MiddlewareVersionUpload:BaseBLL
    {
       
        #region 单例模式

        /// <summary>
        /// Created on the first read of Instance and reused by later reads.
        /// </summary>
        private static MiddlewareVersionUpload instanse;
        public static MiddlewareVersionUpload Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MiddlewareVersionUpload();
                }
                return instanse;
            }
        }
        #endregion 
        public void Upload()
        {
            try
            {
                if(SystemSetConfigHelper.Current.SystemSetModel.Product.Code=="15")
                {
                    // The serial-number call yields the data-part string that GetCustGroupList
                    // needs to return this installation's customer groups; any result code other
                    // than "0000" ends the method without posting.
                    string datapart = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var result = BusinessFactory.CreateBusinessPart().GetCustGroupList(datapart);
                    if (result.code == "0000")
                    {
                        List<DataPartModel> lists = new List<DataPartModel>();
                        List<DataPartModel> allDataPart = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        foreach (custgroupinfo groupData in result.data)
                        {
                            if (groupData.CustId.HasValue)
                            {
                                // Groups are matched to data parts by comparing BOSSCustId with
                                // the group's CustId as a string: CustId 1203 matches only a part
                                // whose BOSSCustId is exactly "1203". Groups without a CustId or a
                                // matching part are skipped, and a part matched by two groups is
                                // added twice.
                                DataPartModel part = allDataPart.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();
                                if (part != null)
                                {
                                    lists.Add(part);
                                }
                            }
                        }
                        foreach (DataPartModel model in lists)
                        {
                            // A failed branch query or an empty branch list produces no posts for
                            // that customer.
                            ReturnModel<List<MaPrGetBranchListResp>> rm = BranchDI.AbsBranchDI.Create(model.BOSSCustId).GetBranchList("-1");
                            if (rm.Success && rm.Data != null && rm.Data.Count > 0)
                            {
                                foreach (MaPrGetBranchListResp branchModel in rm.Data)
                                {
                                    // Each branch has its own try, so a non-numeric BOSSCustId
                                    // (Convert.ToInt32 throws) or a failed POST is logged and the
                                    // remaining branches are still reported.
                                    try
                                    {
                                        // CurrVersion is null when GetVersion returns null, and
                                        // the request is still sent.
                                        MiddlewareRealVersionRequest versionRequest = new MiddlewareRealVersionRequest
                                        {
                                            CustId = Convert.ToInt32(model.BOSSCustId),
                                            BranchNo = branchModel.BranchId,
                                            CurrVersion = VersionHelper.Current.GetVersion()?.VersionCode
                                        };
                                        HttpHelper.PostHttp(BaseApi.RequestUrl._baseUrl + "/api/base/DailyActiveUser/InsertOrUpdateMiddlewareRealVersion", JsonHelper.JsonConvertSerialize(versionRequest));
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MELROVANVersionUpdateBI", "错误：" + ex.Message + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside product "15" a single record is posted; a non-numeric ClientCode
                    // makes Convert.ToInt32 throw, and the outer catch logs it.
                    MiddlewareRealVersionRequest versionRequest = new MiddlewareRealVersionRequest
                    {
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        CurrVersion = VersionHelper.Current.GetVersion()?.VersionCode
                    };
                    HttpHelper.PostHttp(BaseApi.RequestUrl._baseUrl + "/api/base/DailyActiveUser/InsertOrUpdateMiddlewareRealVersion", JsonHelper.JsonConvertSerialize(versionRequest));
                }
                
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiddlewareVersionUpload", "Message:" + e.Message + ",StackTrace:" + e.StackTrace);
            }
        }

        /// <summary>
        /// Holds the yyyy-MM-dd date of the last completed authorization upload. Being static, this
        /// guard is shared by all instances and resets when the process restarts.
        /// </summary>
        public static string UPLOADSOFTWAREAUTH;
        public void UploadSoftWareAuth()
        {
            try
            {
                // Concurrent callers run one at a time. A caller that waited finds today's date
                // already stored if the previous run completed, and returns at the check below.
                Monitor.Enter(LockHelper.GetLock("UploadSoftWareAuth"));
                SoftWareAuthInput current = new SoftWareAuthInput();
                current.BranchType = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType;
                current.MiddlewareVersion = VersionHelper.Current.GetVersion()?.VersionCode;
                // CurrDate is both the payload's date and the key for the once-a-day check.
                current.CurrDate = DateTime.Now.ToString("yyyy-MM-dd");

                if (UPLOADSOFTWAREAUTH == current.CurrDate)
                {
                    return;
                }

                string productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;

                // Between 00:00 and 01:59 only about one call in 19 proceeds: Random.Next(1, 20)
                // returns 1 to 19, and anything but 8 returns early. This and the other early
                // returns leave UPLOADSOFTWAREAUTH unchanged, so a later call tries again.
                if (DateTime.Now.Hour <= 1 && (new Random().Next(1, 20) != 8))
                {
                    return;
                }
                if (current.BranchType == "2")
                {
                    return;
                }
                
                // The stored authorization entry is decrypted first; when it yields a value,
                // custTypeId is "0".
                var auth = VersionUploadDI.Instance.GetSysSoftWareAuth("CustId");
                if (!string.IsNullOrWhiteSpace(auth?.Value))
                {
                    current.OssCustId = SysSoftWareAuthDecryptHelper.DecryGarvoVioAuthTableByProduct(productCode, auth.Value, auth.EncryKey, auth.EncryIndex);
                    current.custTypeId = "0";
                }
                if (string.IsNullOrWhiteSpace(current.OssCustId))
                {
                    // Wrapping codes in commas matches whole codes only. Product code "2" finds
                    // ",2," in the second list, while "6" matches neither list even though "26"
                    // contains it. Either fallback reads a system config value and sets custTypeId
                    // to "1".
                    if (",0,1,26,".Contains("," + productCode + ","))
                    {
                        current.OssCustId = AbsSystemDI.Create(null).GetConfigValue("reg_dogid");
                        current.custTypeId = "1";
                    }
                    else if (",24,5,10,27,2,9,".Contains("," + productCode + ","))
                    {
                        current.OssCustId = AbsSystemDI.Create(null).GetConfigValue("Serial_No");
                        current.custTypeId = "1";
                    }
                }
                // With no customer identifier from either source, nothing is uploaded and the day
                // is not marked.
                if (string.IsNullOrWhiteSpace(current.OssCustId))
                {
                    return;
                }
                // Uses the same customer-group and branch resolution as Upload. The single current
                // object is reused, so CustId and BranchNo are overwritten before each POST and
                // serialized at that moment.
                if (productCode == "15")
                {
                    string datapart = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var result = BusinessFactory.CreateBusinessPart().GetCustGroupList(datapart);
                    if (result.code == "0000")
                    {
                        List<DataPartModel> lists = new List<DataPartModel>();
                        List<DataPartModel> allDataPart = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        foreach (custgroupinfo groupData in result.data)
                        {
                            if (groupData.CustId.HasValue)
                            {
                                DataPartModel part = allDataPart.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();
                                if (part != null)
                                {
                                    lists.Add(part);
                                }
                            }
                        }
                        foreach (DataPartModel model in lists)
                        {
                            ReturnModel<List<MaPrGetBranchListResp>> rm = BranchDI.AbsBranchDI.Create(model.BOSSCustId).GetBranchList("-1");
                            if (rm.Success && rm.Data != null && rm.Data.Count > 0)
                            {
                                foreach (MaPrGetBranchListResp branchModel in rm.Data)
                                {
                                    // A failure for one branch is logged and skipped, and the day
                                    // is still marked done afterwards.
                                    try
                                    {
                                        current.CustId = Convert.ToInt32(model.BOSSCustId);
                                        current.BranchNo = branchModel.BranchId;
                                        HttpHelper.PostHttp(BaseApi.RequestUrl._baseUrl + "/api/base/DailyActiveUser/UploadSoftWareAuth", JsonHelper.JsonConvertSerialize(current));
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.Current.WriteEx(AllowLogType.Pda, "WXCSPT:UploadSoftWareAuth", ex);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    current.CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                    current.BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    HttpHelper.PostHttp(BaseApi.RequestUrl._baseUrl + "/api/base/DailyActiveUser/UploadSoftWareAuth", JsonHelper.JsonConvertSerialize(current));
                }

                //防止每次打开浪费资源
                UPLOADSOFTWAREAUTH = current.CurrDate;
            }
            catch (Exception ex)
            {
                // An exception skips the date assignment, so the next call tries again.
                LogWriter.Current.WriteEx(AllowLogType.Pda, "UploadSoftWareAuth", ex);
            }
            finally
            {
                // Released in finally, so early returns and exceptions both free the lock.
                Monitor.Exit(LockHelper.GetLock("UploadSoftWareAuth"));
            }
        }

    }
}
