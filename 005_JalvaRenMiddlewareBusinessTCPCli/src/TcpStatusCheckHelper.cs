/*
 * Keeps the client's TCP link to the server alive. Start connects and wires two handlers, waits
 * one interval, then runs a timer that sends a signed Ping and re-runs InitSocket whenever sending
 * fails. On connect a signed Login line is sent. Each received datagram is split into a command
 * name, a Base64 payload and optional ids, decoded, and handed to the registered resolver. Login
 * and Ping sign the same sorted CustId/BranchNo pair with a double MD5.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.TcpFramework;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.TCPClient;
using JalvaRen.Middleware.Update.Upgrade;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;

namespace JalvaRen.Middleware.Business.TCPClient
{
    public class TcpStatusCheckHelper
    {
        private static Timer TcpTimer;
        private static int TcpCheckStatusInterval=Int32.MaxValue;

        public static void Start()
        {
            // The configured heartbeat, in milliseconds, is raised to at least 10000. For example,
            // 3000 becomes 10000, while 30000 stays 30000.
            TcpCheckStatusInterval = AppConfig.SocketHeart;
            if (TcpCheckStatusInterval < 10000)
            {
                TcpCheckStatusInterval =10000;
            }
            new TcpStatusCheckHelper().InitSocket();
            // The calling thread blocks for one interval, so the first Ping goes out no sooner
            // than one interval after InitSocket.
            Thread.Sleep(TcpCheckStatusInterval);
            // The timer is created stopped. The state argument is the field's previous value, and
            // the callback ignores it.
            TcpTimer = new Timer(TcpCheckCallBack, TcpTimer, Timeout.Infinite, TcpCheckStatusInterval);
            // A due time of 0 fires the first check at once. After that, the callback reschedules
            // itself as a one-shot.
            TcpTimer.Change(0, TcpCheckStatusInterval);
            
        }

        public void InitSocket()
        {
            try
            {
                // Failures in Init or in subscribing are only logged. The next failed Ping then
                // triggers another attempt.
                TcpClientHelper.Init(AppConfig.TcpServerIp, AppConfig.TcpServerPort, AppConfig.TcpReConnectTime, AppConfig.TcpReConnectTimes);
                TcpClientHelper.TcpCliet.ConnectedServer += TcpCliet_ConnectedServer;
                TcpClientHelper.TcpCliet.ReceivedDatagram += TcpCliet_ReceivedDatagram;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "InitSocket", ex.Message);
            }
        }


        protected void TcpCliet_ConnectedServer(object sender, NetEventArgs e)
        {
            // For product code "15", a serial number from InsertUpdateSeriaNo is sent with CustId
            // 0 and an empty BranchNo. Other products send the configured client code and shop
            // code with an empty serial.
            int custId = 0;
            string brancheNo = string.Empty;
            string serialNo = string.Empty;
            SortedDictionary<string, object> sdDs = new SortedDictionary<string, object>();
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
            }
            else
            {
                // Convert.ToInt32 throws on a non-numeric client code, and this handler does not
                // catch it.
                custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                brancheNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
            }

            // SortedDictionary puts "BranchNo" before "CustId". For custId 12 and shop "A01", the
            // signed text is therefore "BranchNo=A01&CustId=12" once the trailing '&' is trimmed.
            sdDs.Add("CustId", custId);
            sdDs.Add("BranchNo", brancheNo);
            string signParams = "";
            foreach (KeyValuePair<string, object> item in sdDs)
            {
                signParams += string.Format("{0}={1}&", item.Key, item.Value.ToString());
            }
            // The signature is EnMD5 applied twice. The serial number is not part of it.
            string sign = DEncrypt.EnMD5(DEncrypt.EnMD5(signParams.TrimEnd('&')));

            // The doubled braces are string.Format escapes for literal JSON braces. The line ends
            // in CRLF, the same terminator the receive side looks for.
            TcpClientHelper.SendText(string.Format("Login {{\"CustId\":{0},\"BranchNo\":\"{1}\",\"Sign\":\"{2}\",\"SerialNo\":\"{3}\"}}\r\n", custId, brancheNo, sign, serialNo));
        }

        protected void TcpCliet_ReceivedDatagram(object sender, NetEventArgs e)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "socket", e.Client.Datagram);
            try
            {
                // The expected form is "Name payload [cmdId [custId branchNo]]" with an optional
                // CRLF. Without a space, IndexOf gives -1 and Substring throws, which lands in the
                // catch below.
                int commandEnterIndex = e.Client.Datagram.IndexOf(" ");
                string commandName = e.Client.Datagram.Substring(0, commandEnterIndex);
                int parameterEnterIndex = e.Client.Datagram.IndexOf("\r\n");
                int parameterStopIndex = parameterEnterIndex == -1 ? e.Client.Datagram.Length : parameterEnterIndex;
                // The parameter runs from after the first space to the first CRLF, or to the end
                // when there is none. For example, "Notice b64 7 12 A01\r\n" gives name "Notice"
                // and parameter "b64 7 12 A01".
                string parameter = e.Client.Datagram.Substring(commandEnterIndex + 1, parameterStopIndex - commandEnterIndex - 1);

                string[] parameters = parameter.Split(' ');
                string parameterMsg = string.Empty;
                int cmdId = 0;
                //工作标识识别
                int custId = 0;
                string brancheNo = "";
                // With two or more parts, the first is the payload and the second the command id.
                // Customer and branch are read only from four parts on, so three parts leave
                // custId 0 and an empty branch. Non-numeric ids become 0.
                if (parameters.Length >= 2)
                {
                    parameterMsg = parameters[0];
                    cmdId = StringFormatImp.StrToInt(parameters[1], 0);

                    if (parameters.Length >= 4)
                    {
                        custId = StringFormatImp.StrToInt(parameters[2], 0);
                        brancheNo = parameters[3];
                    }
                }
                else
                {
                    // A single part is taken as the whole payload, with cmdId 0.
                    parameterMsg = parameter;
                }

                // Only the payload is Base64-decoded as UTF-8. The command name and the ids travel
                // as plain text.
                parameterMsg = DEncrypt.DeBase64String(parameterMsg, "utf-8");
                BusinessObjectResolverFactory.GetResolver().ExecuteCommand(commandName, parameterMsg, cmdId, custId, brancheNo);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Error, "", ex.Message);
            }
        }



        //定时检测
        private static void TcpCheckCallBack(object state)
        {
            // Stopping the timer first keeps a slow Ping or reconnect from overlapping the next
            // tick.
            TcpTimer.Change(-1, 0);

            if (!SocketPing())
            {
                new TcpStatusCheckHelper().InitSocket();
            }

            // The timer is re-armed as a one-shot, so checks are spaced by the interval plus the
            // time the check itself took.
            TcpTimer.Change(TcpCheckStatusInterval, 0);
        }

        #region 心跳包

        /// <summary>
        /// 用户端发送心跳包
        /// </summary>
        /// <returns></returns>
        public static bool SocketPing()
        {
            try
            {
                // Builds the same signed payload as the Login line, differing only in the leading
                // word "Ping".
                int custId = 0;
                string brancheNo = string.Empty;
                string serialNo = string.Empty;
                SortedDictionary<string, object> sdDs = new SortedDictionary<string, object>();
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                }
                else
                {
                    custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                    brancheNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                }

                sdDs.Add("CustId", custId);
                sdDs.Add("BranchNo", brancheNo);
                string signParams = "";
                foreach (KeyValuePair<string, object> item in sdDs)
                {
                    signParams += string.Format("{0}={1}&", item.Key, item.Value.ToString());
                }
                string sign = DEncrypt.EnMD5(DEncrypt.EnMD5(signParams.TrimEnd('&')));

                // The result of SendText alone decides whether the timer calls InitSocket.
                return  TcpClientHelper.SendText(string.Format("Ping {{\"CustId\":{0},\"BranchNo\":\"{1}\",\"Sign\":\"{2}\",\"SerialNo\":\"{3}\"}}\r\n", custId, brancheNo, sign, serialNo));
            }
            catch (Exception ex)
            {
                // Any failure while building or sending closes the connection and falls through to
                // false, so the timer reconnects.
                LogWriter.Current.WriteText(AllowLogType.Error, "SocketPing", ex.Message);
                TcpClientHelper.CloseConnect();
            }
            return false;
        }

        #endregion

    }
}
