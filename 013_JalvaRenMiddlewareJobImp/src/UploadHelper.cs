/*
 * Reports the installed software version to a remote business service on a background thread,
 * retrying every hour until the service answers success. Start runs the loop; each pass calls
 * UploadVersion, which gets a version record from GetCheck, derives a flag from it and sends flag
 * and version. A success reply sets the shared static flag that ends the loop.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 软件升级通知服务器
    /// </summary>
    public class UploadHelper
    {


        /// <summary>
        /// Written by the worker thread and only ever set to true, so once set the retry loop stops
        /// for good.
        /// </summary>
        private static bool _isLoadSuccess;

        /// <summary>
        /// 开启通知
        /// </summary>
        private static void UploadVersion()
        {
            try
            {
                //获取版本信息
                var check = GetCheck();
                // With no group serial number the flag is "CustId#BranchNo"; for example customer
                // 12 and branch "A01" give "12#A01".
                var flag = check.GroupSerialNo == null ? string.Format("{0}#{1}", check.CustId, check.BranchNo) : check.GroupSerialNo;
                var result =BusinessFactory.CreateBusinessBoss().UploadVersion(new UploadVersionRequest()
                {
                    Flag = flag,
                    Version =check.VersionCode
                });
                // Any other reply code leaves the flag false, so the loop tries again after the
                // wait.
                if (result.code == "0000")
                    _isLoadSuccess = true;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed here, so the hourly wait in Start still follows
                // a failed attempt.
                LogWriter.Current.WriteEx(AllowLogType.Error,"上传版本异常",e);
            }
            
        }


        /// <summary>
        /// 开启版本检查
        /// </summary>
        public static void Start()
        {
            new Thread(() =>
            {
                while (!_isLoadSuccess)
                {
                    try
                    {
                        UploadVersion();
                    }
                    catch
                    {
                        continue;
                    }
                    finally
                    {
                        // The finally block also runs after continue, so every failed pass waits
                        // 3,600,000 ms (one hour), while a success exits at once.
                        if (!_isLoadSuccess)
                            //每隔一个小时上传版本
                            Thread.Sleep(1000*60*60);
                    }


                }

            })
            {
                // As a background thread it does not keep the process alive at shutdown.
                IsBackground = true
            }.Start();

        }


        private static CheckModel GetCheck()
        {
            var obj = VersionHelper.Current.GetVersion();
            //是一卡通版
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                //更新群序列号
                var groupSerialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null);
                // For product code 15 only the group serial number is filled in, which the flag
                // then uses.
                obj.GroupSerialNo = groupSerialNo;
            }
            else
            {
                //是标准版
                obj.CustId =Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                obj.BranchNo =
                    SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
            }
            return obj;
        }

    }
}
