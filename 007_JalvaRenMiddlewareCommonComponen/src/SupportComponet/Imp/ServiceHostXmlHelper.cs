/*
 * Builds the service hosts listed in the application's XML config and starts or stops them
 * together. The constructor uses ActivatorHelper to create an instance for each entry marked
 * IsStart and keeps only those that implement IServiceHost. Start and Stop then call each host in
 * config order.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Interface;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    public class ServiceHostXmlHelper
    {
        private List<IServiceHost> _iServiceHostList=new List<IServiceHost>();

        public ServiceHostXmlHelper()
        {
            Load();
        }

        private void Load()
        {
            foreach (ServiceHostXmlEntity item in AppXmlHelper.Current.ServiceHost)
            {
                if (item.IsStart)
                {
                    // The as cast gives null for an object that is not an IServiceHost, and such
                    // an object is left out.
                    IServiceHost host=ActivatorHelper.CreateInstance(item.Value, null) as IServiceHost;
                    if (host != null)
                    {
                        _iServiceHostList.Add(host);
                    }
                }
            }
        }

        public void Start()
        {
            foreach (IServiceHost host in _iServiceHostList)
            {
                // If a host throws, the loop ends there, and the hosts after it are not started.
                host.Start();
            }
        }

        public void Stop()
        {
            foreach (IServiceHost host in _iServiceHostList)
            {
                // Hosts are stopped in the same order they were started.
                host.Stop();
            }
        }
    }
}
