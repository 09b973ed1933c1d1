/*
 * Hosts the IMerchantAssistantService2 REST endpoint in this process through one shared instance
 * that owns a single WebServiceHost. StartService asks PdaRestfulConfigRemote for the listening
 * address as a JSON ReturnModel<PdaRestfulConfig>. It then builds a URL ending in
 * /merchantassistant2 and opens the host with the shared binding. StopService and ReStartService
 * tear the host down, and IsServiceRunning reports whether it is open. The host field is null when
 * no host has been started or the last one was torn down.
 */
using JalvaRen.WCF.Contract;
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
    class MerchantAssistantService2Helper
    {

        private WebServiceHost MerchantAssistantHost2;

        private static MerchantAssistantService2Helper Instance;
        private static object _lock = new object();

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static MerchantAssistantService2Helper Create()
        {
            if (Instance == null)//外层判断
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MerchantAssistantService2Helper();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// Gives true only for a host in the Opened state. A null, faulted or closed host gives
        /// false.
        /// </summary>
        public  bool IsServiceRunning()
        {
            try
            {
                if (MerchantAssistantHost2 != null && MerchantAssistantHost2.State == CommunicationState.Opened)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2:",
                    "IsServiceRunning ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                return false;
            }
        }

        public void StartService()
        {
            try
            {
                // Any earlier host is aborted and released first, so a repeated call replaces the
                // listener instead of adding a second one on the same URL.
                if (MerchantAssistantHost2 != null)
                {
                    MerchantAssistantHost2.Abort();
                    MerchantAssistantHost2.Close();
                    MerchantAssistantHost2 = null;
                }

                var fs = new PdaRestfulConfigRemote().GetPDAServiceIPAndPort();

                string streamReader = new StreamReader(fs).ReadToEnd();

                // An empty reply deserializes to null, and result.Success then throws. The catch
                // below logs that exception and rethrows it.
                var result = JsonConvert.DeserializeObject<ReturnModel<PdaRestfulConfig>>(streamReader); 
                if (result.Success)
                {
                    if (!string.IsNullOrWhiteSpace(result?.Data?.Ip))
                    {
                        if (!string.IsNullOrWhiteSpace(result?.Data?.Port))
                        {
                            var url = string.Format("http://{0}:{1}/merchantassistant2", result?.Data?.Ip , int.Parse(result?.Data?.Port));
                            this.StartMerchantAssistantRest2(url);
                            return;
                        }
                    }
                }
                // Reached when the reply is unsuccessful or lacks Ip or Port. The reason is
                // logged, no host is opened and the method returns normally, so only
                // IsServiceRunning shows the outcome.
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", "result.Message:" + result.Message);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", "StartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                throw ex;
            }
        }
        
        private void StartMerchantAssistantRest2(string url)
        {
            // No base addresses are given; the absolute URL passed to AddServiceEndpoint alone
            // decides where the host listens.
            MerchantAssistantHost2 = new WebServiceHost(typeof(JalvaRen.WCF.Imp.MerchantAssistantServiceImp2), new Uri[] { });
            try
            {
                MerchantAssistantHost2.CloseTimeout = TimeSpan.MaxValue;
                MerchantAssistantHost2.OpenTimeout = TimeSpan.MaxValue;

                WebHttpBehavior behavior = new WebHttpBehavior();
                // Replies take their format from the request where WCF can tell it and otherwise
                // default to JSON. HelpEnabled adds a generated help page under the endpoint
                // address.
                behavior.AutomaticFormatSelectionEnabled = true;
                behavior.FaultExceptionEnabled = true;
                behavior.HelpEnabled = true;
                behavior.DefaultOutgoingResponseFormat = WebMessageFormat.Json;

                WebHttpBinding whb = BindingHelper.Instance.CreateBinding();

                MerchantAssistantHost2.AddServiceEndpoint(typeof(JalvaRen.WCF.Contract.IMerchantAssistantService2), whb, url).Behaviors.Add(behavior);

                MerchantAssistantHost2.Open();

                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", "DWT2 Service Started");
            }
            catch (Exception)
            {
                // A host that failed to configure or open is aborted and dropped, so the field
                // never keeps a half-built host. The exception then goes back to StartService.
                if (MerchantAssistantHost2 != null)
                {
                    MerchantAssistantHost2.Abort();
                    MerchantAssistantHost2.Close();
                    MerchantAssistantHost2 = null;
                }
                throw;
            }
        }

        public void StopService()
        {
            try
            {
                if (MerchantAssistantHost2 != null)
                {
                    // Only an Opened host is aborted and closed. A host in any other state is
                    // released by the assignment after this block without Abort or Close.
                    if (MerchantAssistantHost2.State == CommunicationState.Opened)
                    {
                        MerchantAssistantHost2.Abort();
                        MerchantAssistantHost2.Close();
                        MerchantAssistantHost2 = null;
                        LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", "DWT2 Service Stoped");
                    }
                }
                MerchantAssistantHost2 = null;

            }
            catch (Exception ex)
            {
                MerchantAssistantHost2.Abort();
                MerchantAssistantHost2.Close();
                MerchantAssistantHost2 = null;
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", " StopService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Failures from either step, including exceptions that StartService rethrows, are logged
        /// here and not passed on. The host is left null afterwards.
        /// </summary>
        public void ReStartService()
        {
            try
            {
                StopService();
                StartService();
            }
            catch (Exception ex)
            {

                if (MerchantAssistantHost2 != null)
                {
                    MerchantAssistantHost2.Abort();
                    MerchantAssistantHost2.Close();
                    MerchantAssistantHost2 = null;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT2: Service:", "ReStartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
            }
        }
    }
}
