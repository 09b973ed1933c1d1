/*
 * Consumer for one RequestQueue. DoWork blocks until it has taken TotalCount fragments, puts them
 * in Index order, joins them into JSON and reads that as a RequestModel. It then hands the model's
 * parm to the callback chosen by the queue's MethodName. Whatever the outcome, it finally
 * unregisters its queue and itself from the two helpers.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel;
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread.ThreadCallBack;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread
{
    /// <summary>
    /// 服务器线程类
    /// </summary>
    public class ServerThread
    {
        /// <summary>
        /// 公共资源
        /// </summary>
        public RequestQueue RequestQueue;

        public DateTime LastActiveTime { get; set; }

        public DateTime StartTime { get; set; }

        public List<Request> ReqestList { get; set; } = new List<Request>();

        private StringBuilder FullContent = new StringBuilder();
        public ServerThread(RequestQueue requestQueue)
        {
            RequestQueue = requestQueue;
            StartTime = DateTime.Now;
            LastActiveTime = DateTime.Now;
        }

        public void DoWork()
        {
            if (RequestQueue != null && RequestQueue.TotalCount > 0)
            {
                // Each GetRequest blocks until a fragment arrives, so DoWork does not go on until
                // TotalCount fragments have come in. An iteration that throws still counts toward
                // the total.
                for (int count = 0; count < RequestQueue.TotalCount; count++)
                {
                    try
                    {
                        Request request = RequestQueue.GetRequest();//通过一个公用队列获取 请求 
                        ReqestList.Add(request);
                    }
                    catch (Exception exp)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "ServerThread DoWork Exception :" + exp.Message + ". ", "result: " + exp.Message);
                    }

                }
            }

            try
            {
                // The array is sized by the number of fragments received, so indexes must run from
                // 0 to count-1. Fragments arriving as 2,0,1 fill slots 0,1,2 in order; an index
                // outside that range throws and is logged below.
                string[] TotalReqList = new string[ReqestList.Count];
                foreach (Request request in ReqestList)
                {
                    TotalReqList[request.Index] = request.Content;//排序转换
                }
                foreach (string parts in TotalReqList)  //组装完整内容
                {
                    // A slot left empty by a duplicate index is null, and Append adds nothing for
                    // it.
                    FullContent.Append(parts);
                }


                var requestModel = Newtonsoft.Json.JsonConvert.DeserializeObject<RequestModel<object>>(FullContent.ToString());

                AbsServerThreadCallBack callBack = AbsServerThreadCallBack.Create(RequestQueue.MethodName);
                // For an object node, parm.ToString() gives its JSON text. An unmapped MethodName
                // makes Create return null, and the exception that follows is logged by the catch.
                callBack.CallBackYSServer(RequestQueue.CustId, RequestQueue.BranchNo, requestModel.parm.ToString());
            }
            catch (Exception exp)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "ServerThread Exception :" + exp.StackTrace + ". ", "result: " + exp.Message);

            }
            finally
            {
                // Runs on success and on failure alike, so a later transfer with the same ThreadId
                // gets a new queue and a new thread.
                RequestQueueHelper.Instance.RemoveRequestQueue(RequestQueue);
                ServerThreadHelper.Instance.RemoveServerThread(RequestQueue);
            }
        }
    }

}
