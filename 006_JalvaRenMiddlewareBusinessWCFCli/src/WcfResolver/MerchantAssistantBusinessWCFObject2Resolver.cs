/*
 * Turns a '#'-separated command name into a request-queue key, hands the parameter to a
 * ClientThread for that queue, and starts a background server thread for the queue when its count
 * equals its total. Errors, including a command name with too few parts, come back as a serialized
 * failed StatusReply with code -9, while success returns an empty string.
 */
using System;
using SupportComponet = JalvaRen.Middleware.Common.Component.SupportComponet;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel;

using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Business.MerchantAssistant;
using Newtonsoft.Json;
namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver
{
  public class MerchantAssistantBusinessWCFObject2Resolver : AbsBusinessObjectResolver
    {
        /// <summary>
        /// All routing data is read from commandName; xcustid and xbranchNo are not used.
        /// </summary>
        public override string ExecuteCommand(string commandName, string parameter, int xcustid = 0, string xbranchNo = "")
        {
            string result = string.Empty;
            try
            {

                // Needs at least eight segments, and index 2 is not read. E.g.
                // "h#api#x#POST#c#B01#7#1" gives host "h", api "api", method "POST", branchNo
                // "B01", customID 7 and sentDataType 1. Fewer segments or a non-numeric ID throw,
                // and the catch returns them as a failed reply.
                string[] commandNames = commandName.Split('#');
                string host = commandNames[0];
                string api = commandNames[1];
                string requestMethed = commandNames[3];
                string currentRequestCustsrv = commandNames[4];//不需要登記
                string branchNo = commandNames[5];
                int customID = Convert.ToInt32(commandNames[6]);//WCF提供URI服务的AP代码
                int sentDataType = Convert.ToInt32(commandNames[7]);
                // A sentDataType of -1 is a channel test: it returns a failed reply with code -9
                // and queues nothing.
                if (sentDataType == -1)
                {
                    return JsonConvert.SerializeObject(new Model.PDA.Model.StatusReply<bool, string, string>(false, "-9", "通道测试"));
                }

                //每次客户端的请求都会创建一个线程
                var clientThread = new Business.WCFClient.WcfResolver.JobThread.ClientThread(RequestQueueHelper.Instance.GetRequestQueue(branchNo, customID, host, api, requestMethed));
                // The queue is chosen by branch, custom ID, host, api and method, so requests that
                // differ in any of these go to different queues.
                clientThread.DoWork(parameter, sentDataType);
                //如果队列没有资料，且服务启动才启动一个线程
                if (RequestQueueHelper.Instance.GetRequestQueue(branchNo, customID, host, api, requestMethed).GetQueueCount() ==
                  RequestQueueHelper.Instance.GetRequestQueue(branchNo, customID, host, api, requestMethed).TotalCount)
                {
                    // Started only when GetQueueCount() equals TotalCount; as a background thread
                    // it does not keep the process alive.
                    System.Threading.Thread thread = new System.Threading.Thread(ServerThreadHelper.Instance.GetServerThread(RequestQueueHelper.Instance.GetRequestQueue(branchNo, customID, host, api, requestMethed)).DoWork);
                    thread.IsBackground = true;
                    thread.Start();
                }

                return result;

            }
            catch (Exception ex)
            {
                SupportComponet.Imp.LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistantBusinessWCFObject2Resolver Exception :" + ex.Message + ". "
                    , "result: " + ex.Message);
                return JsonConvert.SerializeObject(new Model.PDA.Model.StatusReply<bool, string, string>(false, "-9", "过程调用失败Message:" + ex.Message));
            }

        }
       
    }
}
