using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 门店 REST 服务的三个宿主：PDA（/kmservice）、Dwt1（/merchantassistant）、Dwt2（/merchantassistant2）
    /// </summary>
    public static class RESTServiceHelper
    {
        public static WebServiceHost HostPDA;
        public static WebServiceHost HostDwt1;
        public static WebServiceHost HostDwt2;

        /// <summary>
        /// 是否已启动过（全部门店共用一组宿主，只启动一次）
        /// </summary>
        public static bool IsHadFirstLoad = false;

        public static bool IsServiceRunning(WebServiceHost host)
        {
            return host != null && host.State == CommunicationState.Opened;
        }

        /// <summary>
        /// 在 baseAddress 上打开 serviceType 的 REST 宿主
        /// </summary>
        public static WebServiceHost StartWebHost(Type serviceType, string baseAddress)
        {
            var host = new WebServiceHost(serviceType, new Uri(baseAddress));
            host.Open();
            return host;
        }

        public static void StopWebHost(WebServiceHost host)
        {
            if (host == null)
            {
                return;
            }
            try
            {
                if (host.State == CommunicationState.Opened)
                {
                    host.Close();
                }
                else
                {
                    host.Abort();
                }
            }
            catch (Exception ex)
            {
                host.Abort();
                SysLogHelper.Error(null, ex);
            }
        }
    }
}
