/*
 * Lists the name and MAC address of each Ethernet, Gigabit Ethernet and wireless adapter on the
 * machine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 本机网卡
    /// </summary>
    public class NicMacModel
    {
        /// <summary>
        /// 网卡名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// MAC地址，形如00-1A-2B-3C-4D-5E
        /// </summary>
        public string MacAddress { get; set; }
    }

    /// <summary>
    /// 网络信息
    /// </summary>
    public class NetWorkHelper
    {
        /// <summary>
        /// 本机以太网与无线网卡的MAC地址(不含回环、隧道及没有地址的网卡)
        /// </summary>
        public static List<NicMacModel> GetLocationMacs()
        {
            List<NicMacModel> result = new List<NicMacModel>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Loopback, tunnel and every other interface type are skipped; operational status
                // is not checked, so disconnected adapters still appear.
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Ethernet
                    && nic.NetworkInterfaceType != NetworkInterfaceType.Wireless80211
                    && nic.NetworkInterfaceType != NetworkInterfaceType.GigabitEthernet)
                {
                    continue;
                }
                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                // Adapters with an empty or all-zero address are left out.
                if (bytes.Length == 0 || bytes.All(b => b == 0))
                {
                    continue;
                }
                // Bytes are printed as uppercase hex joined by hyphens, so bytes 0, 26 and 43
                // become "00-1A-2B".
                result.Add(new NicMacModel
                {
                    Name = nic.Name,
                    MacAddress = string.Join("-", bytes.Select(b => b.ToString("X2")))
                });
            }
            return result;
        }
    }
}
