/*
 * Handles a scan-to-buy push. It unwraps the JSON parameter into a MiniProgramRequest, stamps the
 * request with the command id, and passes it to RemoteCommonBLLDebug.GetOrderInfoAndPayInfo.
 */
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using JalvaRen.Middleware.Business.PDA.Core;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 发起扫描购物命令
    /// </summary>
    public class ScanBuyCmdProcessor : CmdProcessor
    {
        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "BusinessTCPObjectResolver ExecuteCommand CreateOrderForZzg", string.Format("begin GetOrderInfoAndPayInfo,custid:{0},brancheNo:{1},parameter:{2}", this.CustId, this.BrancheNo, this.Parameter));
            // The parameter is an envelope whose parm member holds the request. Calling ToString
            // on that deserialized object yields its JSON text, which is then parsed a second time
            // into the concrete type. A missing parm throws, and the resolver logs it.
            string reqStr = JsonConvert.DeserializeObject<RequestModel<Object>>(this.Parameter).parm.ToString();
            MiniProgramRequest miniProgramRequest = JsonConvert.DeserializeObject<MiniProgramRequest>(reqStr);
            // The id comes from the TCP line, not from the JSON body, and overwrites any CmdId the
            // JSON carried.
            miniProgramRequest.CmdId = this.CmdId;

            RemoteCommonBLLDebug _remoteCommonBLLDebug = new RemoteCommonBLLDebug();
            _remoteCommonBLLDebug.GetOrderInfoAndPayInfo(miniProgramRequest);
        }
    }
}
