/*
 * Backs the REST service settings page. OnLoad and every command hand their work to the wait
 * circle, and each command runs a service action and then Reload. Reload asks RESTServiceHelper
 * whether the service is running and reads the PDA restful config to build the displayed URL and
 * port. Setters raise change notifications, including for the derived IsStopped and ServiceUri, so
 * the bound view follows each reload. OnLoad must run before any values appear; until then the
 * strings are null and IsRunning is false.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.WCF.RESTHelper;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 服务器设置页：REST服务(PDA、商户助手)的运行状态、地址与端口(业务库pda_t_restful_config)，启动、停止、重启
    /// </summary>
    public class PdaConfigSetViewModel : BaseViewModel
    {
        /// <summary>
        /// Every service call and reload goes through its BeginExecute, so none of them runs inline
        /// in a command handler.
        /// </summary>
        private IWaitCircle _waitCircle;

        public PdaConfigSetViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            // Each command creates a fresh helper through RESTServiceHelper.Create and reloads
            // afterwards through RunAndReload. The command parameter n is ignored.
            StartCommand = new SimpleCommand(n => RunAndReload(() => RESTServiceHelper.Create().ReStartService()));
            StopCommand = new SimpleCommand(n => RunAndReload(() => RESTServiceHelper.Create().StopService()));
            ReStartCommand = new SimpleCommand(n => RunAndReload(() => RESTServiceHelper.Create().ReStartService()));
        }

        public ICommand StartCommand { get; set; }

        public ICommand StopCommand { get; set; }

        public ICommand ReStartCommand { get; set; }

        private string _statusText;
        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; OnPropertyChanged("StatusText"); }
        }

        private bool _isRunning;
        public bool IsRunning
        {
            get { return _isRunning; }
            // IsStopped has no field of its own, so its notification is raised here; without it,
            // bindings to IsStopped would go stale.
            set { _isRunning = value; OnPropertyChanged("IsRunning"); OnPropertyChanged("IsStopped"); }
        }

        public bool IsStopped
        {
            get { return !_isRunning; }
        }

        private string _serviceUrl;
        public string ServiceUrl
        {
            get { return _serviceUrl; }
            // ServiceUri is computed from _serviceUrl, so it is notified together with ServiceUrl.
            set { _serviceUrl = value; OnPropertyChanged("ServiceUrl"); OnPropertyChanged("ServiceUri"); }
        }

        public Uri ServiceUri
        {
            get
            {
                Uri uri;
                // Null for any text that isn't an absolute URI, for example the "" that Reload
                // sets when the config can't be read.
                return Uri.TryCreate(_serviceUrl, UriKind.Absolute, out uri) ? uri : null;
            }
        }

        private string _port;
        public string Port
        {
            get { return _port; }
            set { _port = value; OnPropertyChanged("Port"); }
        }

        public void OnLoad()
        {
            // Initial fill of the status, URL and port, run through the wait circle.
            _waitCircle.BeginExecute(Reload);
        }

        private void RunAndReload(Action act)
        {
            // act and Reload share one callback, so the status is read only after the action
            // finishes. If act throws, this Reload is skipped.
            _waitCircle.BeginExecute(() =>
            {
                act();
                Reload();
            });
        }

        private void Reload()
        {
            try
            {
                // IsRunning is set first. A later exception overwrites StatusText but keeps this
                // value.
                IsRunning = RESTServiceHelper.Create().IsServiceRunning();
                StatusText = IsRunning ? "运行中" : "已停止";
                var config = new JalvaRen.Middleware.Data.PDA.PdaRestfulConfig().GetPdaRestfulConfig();
                if (config.Success && config.Data != null)
                {
                    Port = config.Data.Port;
                    ServiceUrl = string.Format("http://{0}:{1}/kmservice", config.Data.Ip, config.Data.Port);
                }
                else
                {
                    // Port isn't cleared here, so it keeps the last loaded value while ServiceUri
                    // becomes null.
                    ServiceUrl = "";
                }
            }
            catch (Exception ex)
            {
                // Logged under the Pda log type. ServiceUrl and Port keep their previous values.
                LogWriter.Current.WriteEx(AllowLogType.Pda, "PdaConfigSetViewModel.Reload", ex);
                StatusText = "获取服务状态失败:" + ex.Message;
            }
        }
    }
}
