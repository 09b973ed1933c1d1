/*
 * Treats the three REST hosts as one unit by calling the shared instances of
 * MerchantAssistantService2Helper, MerchantAssistantServiceHelper and PDARestServiceHelper in a
 * fixed order. It opens no host itself; each helper keeps its own host and reads the same address
 * configuration.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.RESTHelper
{
    public class RESTServiceHelper
    {

        private WebServiceHost PdaHost;
        private WebServiceHost MerchantAssistantHost;
        private WebServiceHost MerchantAssistantHost2;

        private static RESTServiceHelper Instance;
        private static object _lock = new object();

        /// <summary>
        /// Double-checked creation of the shared instance: the lock is taken only until the
        /// instance exists.
        /// </summary>
        public static RESTServiceHelper Create()
        {
            if (Instance == null)//外层判断
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RESTServiceHelper();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// True only when all three hosts are Opened. The &amp;&amp; chain stops at the first
        /// helper that is not running, so later helpers are not asked.
        /// </summary>
        public bool IsServiceRunning()
        {
            try
            {
                //启动不起来，可能端口被其他服务占用
                if (MerchantAssistantService2Helper.Create().IsServiceRunning() && MerchantAssistantServiceHelper.Create().IsServiceRunning() && PDARestServiceHelper.Create().IsServiceRunning())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "RestServiceHost:",
                    "IsServiceRunning ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                return false;
            }
        }


        /// <summary>
        /// Stops in the order shown. An exception from one helper skips the helpers after it and is
        /// only logged.
        /// </summary>
        public void StopService()
        {
            try
            {
                MerchantAssistantService2Helper.Create().StopService();
                MerchantAssistantServiceHelper.Create().StopService();
                PDARestServiceHelper.Create().StopService();  
            }
            catch (Exception ex)
            { 
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", " StopService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Each helper's ReStartService logs and swallows its own failures, so one endpoint failing
        /// to restart does not stop the next. Check IsServiceRunning afterwards to confirm.
        /// </summary>
        public void ReStartService()
        {
            try
            {
                // The address row the helpers read is written first (ModifyIpAndPort logs its own errors).
                new JalvaRen.Middleware.Business.PDA.Utils.PDAServiceConfig().ModifyIpAndPort();
                MerchantAssistantService2Helper.Create().ReStartService();
                MerchantAssistantServiceHelper.Create().ReStartService();
                PDARestServiceHelper.Create().ReStartService();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "ReStartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
            }
        }
    }
}
