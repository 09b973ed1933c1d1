/*
 * Hosts the IPDAService REST endpoint, backed by PDAServiceImpl, through one shared instance
 * holding a single WebServiceHost. StartService fetches the address reply from
 * PdaRestfulConfigRemote, builds a URL ending in /kmservice and passes it to StartPDARest, which
 * configures and opens the host. StopService, ReStartService and IsServiceRunning all work on that
 * same host field. It uses the same reply as the two merchant-assistant hosts, so all three share
 * one Ip and Port and differ only by path.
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
    public class PDARestServiceHelper
    {
        private WebServiceHost PdaHost;

        private static PDARestServiceHelper Instance;
        private static object _lock = new object();

        /// <summary>
        /// Double-checked creation: the lock is taken only while no instance exists, and the inner
        /// test makes sure just one instance is built.
        /// </summary>
        public static PDARestServiceHelper Create()
        {
            if (Instance == null)//外层判断
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PDARestServiceHelper();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// True only when a host exists and is in the Opened state; anything else returns false.
        /// </summary>
        public  bool IsServiceRunning()
        {
            try
            {
                //启动不起来，可能端口被其他服务占用
                if (PdaHost != null && PdaHost.State == CommunicationState.Opened)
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
                // Any earlier host is aborted and released so that a new start replaces it rather
                // than competing for the same URL.
                if (PdaHost != null)
                {
                    PdaHost.Abort();
                    PdaHost.Close();
                    PdaHost = null;
                }

                var fs = new PdaRestfulConfigRemote().GetPDAServiceIPAndPort();

                string streamReader= new StreamReader(fs).ReadToEnd();



                // An empty reply yields a null result, and reading Success then throws into the
                // catch, where it is logged and rethrown.
                var result = JsonConvert.DeserializeObject<ReturnModel<PdaRestfulConfig>>(streamReader);

                if (result.Success)
                {
                    if (!string.IsNullOrWhiteSpace(result?.Data?.Ip))
                    {
                        if (!string.IsNullOrWhiteSpace(result?.Data?.Port))
                        {
                            var url = "http://" + result?.Data?.Ip + ":" + result?.Data?.Port + "/kmservice";
                            this.StartPDARest(url);
                            return;
                        }
                    }
                }
                // Runs when the reply is unsuccessful or Ip or Port is blank. The message is
                // logged and no host is opened, without an exception.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "result.Message:" + result.Message);
            }
            catch (Exception ex)
            {
                // The host is aborted and closed but keeps its reference. Its state is then no
                // longer Opened, so IsServiceRunning reports false.
                if (PdaHost != null)
                {
                    PdaHost.Abort();
                    PdaHost.Close();
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "StartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
                throw ex;
            }
        }


        private void StartPDARest(string url)
        {
            // The empty base-address array means the absolute URL given to AddServiceEndpoint is
            // the only listening address.
            PdaHost = new WebServiceHost(typeof(JalvaRen.WCF.Imp.PDAServiceImpl), new Uri[] { });
            try
            {
                PdaHost.CloseTimeout = TimeSpan.MaxValue;
                PdaHost.OpenTimeout = TimeSpan.MaxValue;

                WebHttpBehavior behavior = new WebHttpBehavior();
                // Replies follow the request's format where WCF can tell it, otherwise JSON, and a
                // generated help page is served under the endpoint.
                behavior.AutomaticFormatSelectionEnabled = true;
                behavior.FaultExceptionEnabled = true;
                behavior.HelpEnabled = true;
                behavior.DefaultOutgoingResponseFormat = WebMessageFormat.Json;

                WebHttpBinding whb = BindingHelper.Instance.CreateBinding();

                PdaHost.AddServiceEndpoint(typeof(JalvaRen.WCF.Contract.IPDAService), whb, url).Behaviors.Add(behavior);

                PdaHost.Open();

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "Pda Service Started");
            }
            catch (Exception)
            {
                // A failed configure or Open leaves no half-built host behind: it is aborted,
                // closed and cleared, then the exception goes to StartService.
                if (PdaHost != null)
                {
                    PdaHost.Abort();
                    PdaHost.Close();
                    PdaHost = null;
                }
                throw;
            }
        }

        public void StopService()
        {
            try
            {
                if (PdaHost != null)
                {
                    // Only an Opened host is aborted and closed. Otherwise the field is just
                    // cleared below.
                    if (PdaHost.State == CommunicationState.Opened)
                    {
                        PdaHost.Abort();
                        PdaHost.Close();
                        PdaHost = null;
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "Pda Service Stoped");
                    }
                }
                PdaHost = null;
            }
            catch (Exception ex)
            {
                PdaHost.Abort();
                PdaHost.Close();
                PdaHost = null;
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", " StopService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Stop then start. Any exception, including one that StartService rethrows, is logged and
        /// swallowed, and a remaining host is torn down.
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
                if (PdaHost != null)
                {
                    PdaHost.Abort();
                    PdaHost.Close();
                    PdaHost = null;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: Service:", "ReStartService ex.Message:" + ex.Message + ",ex.StackTrace:" + ex.StackTrace);
            }
        }
    }
}
