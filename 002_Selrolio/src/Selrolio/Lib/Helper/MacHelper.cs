using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Selrolio.Lib.Helper
{
    public static class MacHelper
    {
        /// <summary>
        /// 本机已启用网卡的 IPv4 地址
        /// </summary>
        public static List<string> GetCurSysIP()
        {
            var list = new List<string>();
            try
            {
                foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up)
                    {
                        continue;
                    }
                    foreach (var addr in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork && !list.Contains(addr.Address.ToString()))
                        {
                            list.Add(addr.Address.ToString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                SysLogHelper.Error(null, ex);
            }
            if (!list.Contains("127.0.0.1"))
            {
                list.Add("127.0.0.1");
            }
            return list;
        }
    }
}
