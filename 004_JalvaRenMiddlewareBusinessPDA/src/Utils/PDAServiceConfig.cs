/*
 * Works out which IPv4 address this machine's PDA service should advertise, and registers that
 * address with the port from PDAService.cfg. ServerIP recomputes the address through GetIp on
 * every read and caches it in a static field shared by all instances. ModifyIpAndPort reads
 * ServerIP, so each call does a fresh lookup. Errors are logged, not thrown.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Utils
{
    public class PDAServiceConfig : BaseBLL
    {
        /// <summary>
        /// The config path is fixed at type load from the executing assembly's directory, for
        /// example C:\App\bin gives C:\App\bin\Xml\PDAService.cfg.
        /// </summary>
        private static string currpath = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName;
        private static string _pdaServicecfg = currpath + "\\Xml\\PDAService.cfg";
        /// <summary>
        /// Keeps the last chosen address. If GetIp fails, the previous value stays, which is null
        /// before any success.
        /// </summary>
        private static string _serverIp;
        public string ServerIP
        {
            get
            {
                GetIp();
                return _serverIp;
            }
        }

        /// <summary>
        /// 获取本地服务器IP
        /// </summary>
        /// <returns></returns>
        public ReturnModel<List<string>> GetCurSysIP()
        {
            ReturnModel<List<string>> rm = new ReturnModel<List<string>> { Data = new List<string>() };
            try
            {
                // Only InterNetwork (IPv4) host addresses are kept, in the order DNS returns them.
                IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                for (int i = 0; i < ipHost.AddressList.Length; i++)
                {
                    if (ipHost.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        rm.Data.Add(ipHost.AddressList[i].ToString());
                    }
                }
                rm.Success = true;
                return rm;
            }
            catch (Exception ex)
            {
                ResultException<List<string>>(ref rm, ex, "JalvaRen.Middleware.Business.PDA.Utils", "GetCurSysIP");
                return rm;
            }
        }
        /// <summary>
        /// 用于更新服务器Ip
        /// </summary>
        public void GetIp()
        {
            try
            {
                ReturnModel<List<string>> rm = GetCurSysIP();
                // An empty address list is only logged here, and execution continues.
                if (rm.Success && rm.Data != null)
                {
                    if (rm.Data.Count < 1)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:GetIp:", "获取系统IP地址时出错");
                    }
                }
                string ip = ConfigHelper.GetInstance(_pdaServicecfg).AppLists["CurIP"].Value;
                if (!ip.Equals("127.0.0.1"))
                {
                    bool flag = false;
                    for(int i=0;i<rm.Data.Count;i++)
                    {
                        if (!rm.Data[i].Equals(ip))
                        {
                            continue;
                        }
                        flag = true;
                        break;
                    }
                    if (!flag)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: PDAServiceConfig GetIP:", this.GetType().ToString() + "GetIp: ,Message:" + "系统IP地址配置有误，请退出服务后修改并重启！");
                    }
                    _serverIp = ip;
                }
                else
                {
                    _serverIp = rm.Data[0];
                }
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDAServiceHost:", this.GetType().ToString() + "GetIp: ,Message:" + e.Message + ",StackTrace:" + e.StackTrace);
            }
        }
        /// <summary>
        /// 用于新增或更新中台端口以及Ip接口请求
        /// </summary>
        public void ModifyIpAndPort()
        {
            try
            {
                PdaRestfulConfigRequest request = new PdaRestfulConfigRequest();

                string port = ConfigHelper.GetInstance(_pdaServicecfg).AppLists["Port"].Value;
                // A blank Port falls back to "9999".
                request.port = string.IsNullOrWhiteSpace(port) ? "9999" : port;
                // Reading ServerIP runs GetIp again before the request is sent.
                request.ip = ServerIP;
                PdaRestfulConfigRemote pdaRestfulConfigRemote = new PdaRestfulConfigRemote();
                var result = pdaRestfulConfigRemote.UpdateOrInsert(request);
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDAServiceHost:", this.GetType().ToString() + "GetIp: ,Message:" + e.Message + ",StackTrace:" + e.StackTrace);
            }
        }
    }
}
