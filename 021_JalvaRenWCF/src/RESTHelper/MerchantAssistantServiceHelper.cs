/*
 * Hosts the IMerchantAssistantService REST endpoint, backed by MerchantAssistantServceImpl,
 * through one shared instance that owns one WebServiceHost. StartService reads the address reply
 * from PdaRestfulConfigRemote, builds a URL ending in /merchantassistant and hands it to
 * StartMerchantAssistantRest, which opens the host. StopService and ReStartService tear the host
 * down, and IsServiceRunning checks whether it is open. All public methods act on the one host
 * field, so they are meant to run one at a time.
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
    public class MerchantAssistantServiceHelper
    {
        private WebServiceHost MerchantAssistantHost;

        private static MerchantAssistantServiceHelper Instance;
        private static object _lock = new object();

        /// <summary>
        /// The first test avoids locking once the instance exists. The second test, under the lock,
        /// stops two racing callers from each building an instance.
        /// </summary>
        public static MerchantAssistantServiceHelper Create()
        {
            if (Instance == null)//外层判断
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MerchantAssistantServiceHelper();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// Gives true only while the host exists and is Opened. Any other state, including a host
        /// aborted by a failed start, gives false.
        /// </summary>
        public  bool IsServiceRunning()
        {
            try
            {
                if (MerchantAssistantHost != null && MerchantAssistantHost.State == CommunicationState.Opened)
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

        public void StartService()
        {
            try
            {
                // Tears down any previous host before reading the configuration, so a call while
                // running replaces the listener.
                if (MerchantAssistantHost != null)
                {
                    MerchantAssistantHost.Abort();
                    MerchantAssistantHost.Close();
                    MerchantAssistantHost = null;
                }
                 
                 var fs = new PdaRestfulConfigRemote().GetPDAServiceIPAndPort();

                string streamReader = new StreamReader(fs).ReadToEnd();

                // If the reply text is empty, the result is null and result.Success throws into
                // the catch below.
                var result = JsonConvert.DeserializeObject<ReturnModel<PdaRestfulConfig>>(streamReader);
                if (result.Success)
                {
                    if (!string.IsNullOrWhiteSpace(result?.Data?.Ip))
                    {
                        if (!string.IsNullOrWhiteSpace(result?.Data?.Port))
                        { 
                            var url =string.Format("http://{0}:{1}/merchantassistant", result?.Data?.Ip, int.Parse(result?.Data?.Port));
                            this.StartMerchantAssistantRest(url);
                            return;
                        }
                    }
                }
                // Reached when the reply reports failure or lacks Ip or Port. The message is
                // logged and the method returns without opening a host and without throwing.
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", "result.Message:" + result.Message);
            }
            catch (Exception ex)
            {
                // The host is aborted and closed but the field keeps the reference.
                // IsServiceRunning then reports false, and the next StartService discards it.
                if (MerchantAssistantHost != null)
                {
                    MerchantAssistantHost.Abort();
                    MerchantAssistantHost.Close();
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", "StartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                throw ex;
            }
        }


        private void StartMerchantAssistantRest(string url)
        {
            // No base addresses are given, so the absolute URL in AddServiceEndpoint is the only
            // listening address.
            MerchantAssistantHost = new WebServiceHost(typeof(JalvaRen.WCF.Imp.MerchantAssistantServceImpl), new Uri[] { });

            try
            {
                MerchantAssistantHost.CloseTimeout = TimeSpan.MaxValue;
                MerchantAssistantHost.OpenTimeout = TimeSpan.MaxValue;

                WebHttpBehavior behavior = new WebHttpBehavior();
                // The reply format follows the request where WCF can infer it, otherwise JSON.
                // HelpEnabled publishes a generated help page under the endpoint URL.
                behavior.AutomaticFormatSelectionEnabled = true;
                behavior.FaultExceptionEnabled = true;
                behavior.HelpEnabled = true;
                behavior.DefaultOutgoingResponseFormat = WebMessageFormat.Json;

                WebHttpBinding whb = BindingHelper.Instance.CreateBinding();

                MerchantAssistantHost.AddServiceEndpoint(typeof(JalvaRen.WCF.Contract.IMerchantAssistantService), whb, url).Behaviors.Add(behavior);

                MerchantAssistantHost.Open();

                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", "DWT Service Started");
            }
            catch (Exception)
            {
                // On any configuration or Open failure the host is aborted, closed and cleared
                // before the exception goes back to StartService.
                if (MerchantAssistantHost != null)
                {
                    MerchantAssistantHost.Abort();
                    MerchantAssistantHost.Close();
                    MerchantAssistantHost = null;
                }
                throw;
            }
        }

        public void StopService()
        {
            try
            {
                if (MerchantAssistantHost != null)
                {
                    // Only an Opened host is aborted and closed here. A host in any other state is
                    // simply cleared by the assignment below.
                    if (MerchantAssistantHost.State == CommunicationState.Opened)
                    {
                        MerchantAssistantHost.Abort();
                        MerchantAssistantHost.Close();
                        MerchantAssistantHost = null;
                        LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", "DWT Service Stoped");
                    }
                }
                MerchantAssistantHost = null;

            }
            catch (Exception ex)
            {
                MerchantAssistantHost.Abort();
                MerchantAssistantHost.Close();
                MerchantAssistantHost = null;
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", " StopService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Exceptions from stopping or starting are logged and swallowed, and any remaining host is
        /// aborted and cleared. Callers must use IsServiceRunning to learn whether the restart
        /// worked.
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

                if (MerchantAssistantHost != null)
                {
                    MerchantAssistantHost.Abort();
                    MerchantAssistantHost.Close();
                    MerchantAssistantHost = null;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT: Service:", "ReStartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
            }
        }
    }
}
