/*
 * Keeps a WCF duplex connection to the IToOnlineService endpoint alive for a shop key: it builds a
 * channel and calls LogonIn when none exists, sends Heart while it is Opened, and otherwise
 * discards the channel and rebuilds it. The main channel sits in one static field shared by
 * LogInBranch, both LogInBranchByKey overloads and LogOutBranch, and every login method among them
 * first stores its key in the static Dravobex.WCF.CallbackCenter.Key that later calls read. Each
 * new channel gets a new BusinessToOfflineService in an InstanceContext to receive server
 * callbacks. The retrying methods count attempts in i, abort and clear the channel on failure,
 * sleep 5 to 29 seconds and call themselves again until i reaches 2. Four more static channels,
 * picked by the key's suffix, serve LoginBranchByKeyMul with their own endpoint names.
 */
using System;
using System.Threading;
using Dravobex.WCF.Channel;
using Dravobex.WCF.Model;
using JalvaRen.Middleware.Business.Data;
using UploadModel = JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using SupportComponet = JalvaRen.Middleware.Common.Component.SupportComponet;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Model.Data;
using UploadModel1 = JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant;
using JalvaRen.Middleware.Common;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.Common.Model;
using System.ServiceModel;
namespace JalvaRen.Middleware.Business.WCFClient
{
    /// <summary>
    /// 总店门店都用
    /// 总店登入总店的WCFService，门店登入门店的
    /// 一般情况下会用IToOnlineService
    /// </summary>
    public class BusinessWcfClientImp : IBusinessWcfClient
    {
        /// <summary>
        /// Shared instance; the connection state it works on is held in static fields, so any
        /// instance would use the same channels.
        /// </summary>
        public static BusinessWcfClientImp Instrance = new BusinessWcfClientImp();
        /// <summary>
        /// The main duplex channel. Null means none has been built yet or the last one was
        /// discarded, and that is what makes the next login build a fresh channel and call LogonIn
        /// rather than Heart.
        /// </summary>
        private static JalvaRen.WCF.Contract.IToOnlineService proxy = null;
        /// <summary>
        /// Endpoint configuration name looked up in the file returned by
        /// ServicesConfig.GetConfigPath; the multi-channel methods append a suffix to it, e.g.
        /// "IToOnlineServiceDwt1".
        /// </summary>
        private static string ServiceConfigName = "IToOnlineService";
        /// <summary>
        /// Logs in with the shop key from SystemSetConfigHelper, or keeps an existing channel
        /// alive, and retries after failures; i is the attempt count and flag the value returned
        /// once retries stop, and callers start with i = 0. Returns LogonIn's result for a new
        /// channel, true after a Heart, and otherwise the result of the retry chain.
        /// </summary>
        public bool LogInBranch(int i ,bool flag)
        {
            var branchKey = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopKey;
            // Set before the retry-limit check, so the shared key is the shop key even when no
            // attempt is made.
            Dravobex.WCF.CallbackCenter.Key = branchKey;
            SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测", "开始branchKey" + branchKey);
            // Retry limit: from i = 0 a first failure retries with i = 1 and a second with i = 2,
            // which lands here and returns the flag handed down, so at most two attempts are made
            // and flag is unchanged unless a LogonIn assigned it.
            if (i == 2)
            {
                return flag;
            }
            try
            {
                if (proxy == null)
                {
                    var endPointConfigPath = ServicesConfig.GetConfigPath();
                    // The factory reads the endpoint named ServiceConfigName from the config file
                    // at endPointConfigPath; the InstanceContext object is what server callbacks
                    // on this channel are delivered to.
                    var factory = new CustDuplexChannelfactory<JalvaRen.WCF.Contract.IToOnlineService>(new InstanceContext(new BusinessToOfflineService()), ServiceConfigName, endPointConfigPath);
                    proxy = factory.CreateChannel();
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测登入", "开始");
                    // The channel is stored in the static field before LogonIn, so if LogonIn
                    // throws, the catch blocks below can still abort it.
                    flag = proxy.LogonIn(Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测登入", "结束");
                    return flag;
                  
                }
                else if ((proxy as ICommunicationObject).State == CommunicationState.Opened)
                {
                    // An opened channel is only kept alive with Heart and LogonIn is not sent
                    // again; if Heart throws, the catches below discard the channel and retry.
                    proxy.Heart(Dravobex.WCF.CallbackCenter.Key);
                    return true;
                }
                else
                { 
                    try
                    {
                        // Any state other than Opened is treated as unusable: the channel is
                        // aborted rather than closed, and the finally block rebuilds it through
                        // the retry.
                        SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", " proxy.State:" + (proxy as ICommunicationObject).State.ToString());
                    
                        if (proxy is ICommunicationObject)
                        {
                            (proxy as ICommunicationObject).Abort();
                        }
                    
                    }
                    catch (Exception ex)
                    {
                        // The status upload carries the innermost exception message together with
                        // the current key.
                        WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                        SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "Heart Abort;Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                    }
                    finally
                    {
                        // Runs whether or not Abort threw: the field is cleared so the recursive
                        // call takes the new-channel branch, after a random sleep of 5 to 29
                        // seconds (Random.Next excludes 30).
                        proxy = null;
                        Thread.Sleep(new Random().Next(5, 30) * 1000);
                        // The incremented count is passed on, and the nested result replaces flag,
                        // which the method returns at its end.
                        flag = LogInBranch(i = i + 1, flag);
                    }

                }

            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                try
                {
                    // Each handler logs, uploads the status and aborts the channel; its inner
                    // catch covers a failing upload or Abort, so the finally block still clears
                    // the field and retries.
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "CommunicationException Base:  ex.Message1:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);

                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex1)
                {
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = ex1.Message, DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "CommunicationException  ex.Message1:" + ex1.Message + ",ex.StackTrace:" + ex1.StackTrace);
                
                }
                finally
                {
                    proxy = null;
                    // Two failed attempts from i = 0 therefore block the calling thread for 10 to
                    // 58 seconds in total before the method returns.
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranch(i = i + 1, flag);
                }
                
            }
            catch (System.TimeoutException ex)
            {
                try
                {
                    // TimeoutException is not a CommunicationException, so a timed-out LogonIn or
                    // Heart lands here and gets the same report, abort, clear and delayed retry.
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "TimeoutException Base ex1.Message2:" + ex.Message + ",ex1.StackTrace:" + ex.StackTrace);
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);

                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex2)
                {
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = ex2.Message, DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "TimeoutException ex1.Message2:" + ex2.Message + ",ex1.StackTrace:" + ex2.StackTrace);
                }
                finally
                {

                    proxy = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranch(i = i + 1, flag);
                }
             
               
            }
            catch (System.Exception ex)
            {
              
                try
                { 
                    // Any other exception thrown in the try follows the same report, abort and
                    // retry path.
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "Exception ex1.Message3:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex1)
                { 
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = ex1.Message, DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "Exception ex2.Message3:" + ex1.Message + ",ex.StackTrace:" + ex1.StackTrace);
                }
                finally
                {
                    proxy = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranch(i = i + 1, flag);
                }
                
                
             
            }
            // Reached after the non-Opened branch or a catch; flag then holds the result of the
            // nested retry chain.
            return flag;
        }


      
        /// <summary>
        /// Single attempt for the given key with no retry or delay: returns LogonIn's result for a
        /// new channel, true after Heart on an opened one, and false in every other case, including
        /// any exception.
        /// </summary>
        public bool LogInBranchByKey(string key)
        {
            bool result = false;
            Dravobex.WCF.CallbackCenter.Key = key;
            try
            {
                if (proxy == null)
                {
                    var endPointConfigPath = ServicesConfig.GetConfigPath();
                    var factory = new CustDuplexChannelfactory<JalvaRen.WCF.Contract.IToOnlineService>(new InstanceContext(new BusinessToOfflineService()), ServiceConfigName, endPointConfigPath);
                    proxy = factory.CreateChannel();
                    result = proxy.LogonIn(Dravobex.WCF.CallbackCenter.Key);
                    return result;
                }
                else if ((proxy as ICommunicationObject).State == CommunicationState.Opened)
                {
                    proxy.Heart(Dravobex.WCF.CallbackCenter.Key);
                    result = true;
                }
                else
                {
                    (proxy as ICommunicationObject).Close();
                    // When Close succeeds the field is cleared, so this call returns false and the
                    // next call builds a new channel.
                    proxy = null;
                }

            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // After a communication or timeout failure the channel is aborted but the field
                // keeps it, so the next call finds it not Opened and takes the close-and-clear
                // branch; only the general catch clears the field here.
                if (proxy is ICommunicationObject) (proxy as ICommunicationObject).Abort();
            }
            catch (System.TimeoutException ex)
            {
                if (proxy is ICommunicationObject) (proxy as ICommunicationObject).Abort();
            }
            catch (System.Exception ex)
            {
                if (proxy is ICommunicationObject) (proxy as ICommunicationObject).Abort();
                proxy = null;
            }

            // Still false unless LogonIn succeeded on a new channel or Heart was sent.
            return result;
        }


        /// <summary>
        /// Retrying form of the keyed login, the same as LogInBranch step for step except that the
        /// key comes from the caller and the limit check runs before logging; start with i = 0 for
        /// at most two attempts.
        /// </summary>
        public bool LogInBranchByKey(string key, int i, bool flag)
        {
            var branchKey = key;
            Dravobex.WCF.CallbackCenter.Key = branchKey;
            if (i == 2)
            {
                return flag;
            }
            SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测2", "开始branchKey" + branchKey);
            try
            {
                if (proxy == null)
                {
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测", "开始");
                    var endPointConfigPath = ServicesConfig.GetConfigPath();
                    var factory = new CustDuplexChannelfactory<JalvaRen.WCF.Contract.IToOnlineService>(new InstanceContext(new BusinessToOfflineService()), ServiceConfigName, endPointConfigPath);
                    proxy = factory.CreateChannel();

                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey begin", "");
                    flag = proxy.LogonIn(Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测", "LogInBranchByKey end:" + string.Format("结束:bool:{0}", flag));
                    return flag;

                }
                else if ((proxy as ICommunicationObject).State == CommunicationState.Opened)
                {

                    proxy.Heart(Dravobex.WCF.CallbackCenter.Key);
                    return true;
                }
                else
                {
                    try
                    {
                        SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", " proxy.State:" + (proxy as ICommunicationObject).State.ToString());

                        if (proxy is ICommunicationObject)
                        {
                            (proxy as ICommunicationObject).Abort();
                        }

                    }
                    catch (Exception ex)
                    {
                        WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                        SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "Heart Abort;Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                    }
                    finally
                    {
                        proxy = null;
                        Thread.Sleep(new Random().Next(5, 30) * 1000);
                        // The key is passed unchanged to each retry, which stores it in
                        // CallbackCenter.Key again.
                        flag = LogInBranchByKey(key, i = i + 1, flag);
                    }

                }

            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                try
                {
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranch:", "CommunicationException Base:  ex.Message1:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                          Dravobex.WCF.CallbackCenter.Key);

                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex1)
                {
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = ex1.Message, DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "CommunicationException  ex.Message1:" + ex1.Message + ",ex.StackTrace:" + ex1.StackTrace);

                }
                finally
                {
                    proxy = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranchByKey(key, i = i + 1, flag);
                }
               


            }
            catch (System.TimeoutException ex)
            {
                try
                {
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "TimeoutException Base ex1.Message2:" + ex.Message + ",ex1.StackTrace:" + ex.StackTrace);
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = GetInnerException(ex), DupleKey = Dravobex.WCF.CallbackCenter.Key },
                         Dravobex.WCF.CallbackCenter.Key);

                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex2)
                {
                    // A failure while reporting a timeout is only logged here, not uploaded.
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "TimeoutException ex1.Message2:" + ex2.Message + ",ex1.StackTrace:" + ex2.StackTrace);
                }
                finally
                {
                    proxy = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranchByKey(key, i = i + 1, flag);
                }
                
               
            }
            catch (System.Exception ex)
            {
                try
                {
                    // The general-exception case is logged but not uploaded unless logging or
                    // Abort itself throws.
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "Exception ex1.Message3:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                    if (proxy is ICommunicationObject)
                    {
                        (proxy as ICommunicationObject).Abort();
                    }
                }
                catch (Exception ex1)
                {
                    WcfStatusDI.Instance.GetBossData4(new UploadModel.UploadWCFStatusReq() { Msg = ex1.Message, DupleKey = Dravobex.WCF.CallbackCenter.Key },
                        Dravobex.WCF.CallbackCenter.Key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "BusinessWcfClientImp.LogInBranchByKey:", "Exception ex2.Message3:" + ex1.Message + ",ex.StackTrace:" + ex1.StackTrace);

                }
                finally
                {
                    proxy = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LogInBranchByKey(key, i = i + 1, flag);
                }
                
                
              
            }
          
            return flag;
        }

        /// <summary>
        /// Drops the main channel with Abort rather than Close and clears the field, so the next
        /// login builds a new one; CallbackCenter.Key and the four multi-channel fields are left as
        /// they are.
        /// </summary>
        public void LogOutBranch()
        {
            try
            {
           
                if (proxy != null)
                {
                    (proxy as ICommunicationObject).Abort();
                    proxy = null;
                }
            

            }
            catch (System.Exception ex)
            {
                (proxy as ICommunicationObject).Abort();
                proxy = null;
            }
        }
        /// <summary>
        /// Follows InnerException down to the innermost exception and returns its message; e.g. an
        /// exception wrapping one whose message is "refused" yields "refused".
        /// </summary>
        private string GetInnerException(Exception ex)
        {
            if (ex.InnerException != null) return GetInnerException(ex.InnerException);
            return ex.Message;
        }


        #region  测试WCF多通道使用 与ToRestWCFPath///

        /// <summary>
        /// Separate channels for the four key suffixes handled by LoginBranchByKeyMul; they are
        /// independent of proxy, so these connections are kept and retried apart from the main one.
        /// </summary>
        private static JalvaRen.WCF.Contract.IToOnlineService proxyDwt1 = null;
        private static JalvaRen.WCF.Contract.IToOnlineService proxyDwt2 = null;
        private static JalvaRen.WCF.Contract.IToOnlineService proxyBoss1 = null;
        private static JalvaRen.WCF.Contract.IToOnlineService proxyBoss2 = null;

        /// <summary>
        /// Routes a key by its suffix to one channel field and endpoint name, always starting the
        /// retry count at 0; e.g. "S01#Boss#2" uses proxyBoss2 and endpoint
        /// "IToOnlineServiceBoss2". A key with none of the four suffixes returns false without
        /// connecting. CallbackCenter.Key is not set here; the full key, suffix included, is sent
        /// to LogonIn and Heart.
        /// </summary>
        public bool LoginBranchByKeyMul(string key)
        {

            //通过门店key#Type 判断扩展Key 类型
            if (key.EndsWith("#Dwt#1")) return LoginBranchByKeyMul(key, 0, false, ref proxyDwt1, ServiceConfigName + "Dwt1");
            if (key.EndsWith("#Dwt#2")) return LoginBranchByKeyMul(key, 0, false, ref proxyDwt2, ServiceConfigName + "Dwt2");
            if (key.EndsWith("#Boss#1")) return LoginBranchByKeyMul(key, 0, false, ref proxyBoss1, ServiceConfigName + "Boss1");
            if (key.EndsWith("#Boss#2")) return LoginBranchByKeyMul(key, 0, false, ref proxyBoss2, ServiceConfigName + "Boss2");
            return false;
        }
        /// <summary>
        /// Same login, heartbeat and retry flow as the other methods, but on the channel passed by
        /// ref: assigning proxyType writes straight back to the chosen static field, so the channel
        /// built here, or the null set on failure, is what the next call for that suffix sees.
        /// </summary>
        private bool LoginBranchByKeyMul(string key, int i, bool flag, ref JalvaRen.WCF.Contract.IToOnlineService proxyType, string endPointName)
        {
            // Checked before anything is logged; with i starting at 0 this allows two attempts.
            if (i == 2)
            {
                return flag;
            }
            SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "双工检测3", "开始branchKey" + key);
            try
            {

                if (proxyType == null)
                {
                    var endPointConfigPath = ServicesConfig.GetConfigPath();
                    // endPointName selects the suffixed endpoint section in the same config file.
                    var factory = new CustDuplexChannelfactory<JalvaRen.WCF.Contract.IToOnlineService>(new InstanceContext(new BusinessToOfflineService()), endPointName, endPointConfigPath);
                    proxyType = factory.CreateChannel();


                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "LoginBranchByKeyMul begin", "");
                    flag = proxyType.LogonIn(key);
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "LoginBranchByKeyMul end:", string.Format("结束:bool:{0}", flag));
                    return flag;

                }
                else if ((proxyType as ICommunicationObject).State == CommunicationState.Opened)
                {
                    // An opened channel only gets Heart, and the call returns true.
                    proxyType.Heart(key);
                    return true;
                }
                else
                {
                    try
                    {

                        if (proxyType is ICommunicationObject)
                        {
                            (proxyType as ICommunicationObject).Abort();
                        }

                    }
                    catch (Exception ex)
                    {
                        SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "LoginBranchByKeyMul:", "Heart Abort;Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                    }
                    finally
                    {
                        // Clearing proxyType clears the static field through ref before the
                        // delayed retry.
                        proxyType = null;
                        Thread.Sleep(new Random().Next(5, 30) * 1000);
                        flag = LoginBranchByKeyMul(key, i = i + 1, flag, ref proxyType, endPointName);
                    }
                }
            }
            catch (Exception ex)
            {
                // One handler covers every exception type, and nothing is uploaded through
                // WcfStatusDI; failures are only logged.
                SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "LoginBranchByKeyMul:", "ex1" + ex.Message + ",ex:" + ex.StackTrace);
                try
                {

                    if (proxyType is ICommunicationObject)
                    {
                        (proxyType as ICommunicationObject).Abort();
                    }

                }
                catch (Exception ex1)
                {
                    SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Info, "LoginBranchByKeyMul:", "Heart Abort;Message:" + ex1.Message + ",StackTrace:" + ex1.StackTrace);
                }
                finally
                {
                    proxyType = null;
                    Thread.Sleep(new Random().Next(5, 30) * 1000);
                    flag = LoginBranchByKeyMul(key, i = i + 1, flag, ref proxyType, endPointName);
                }
            }
          
            // Carries the nested retry result when the non-Opened branch or the catch ran.
            return flag;
        }
        #endregion
    }
}
