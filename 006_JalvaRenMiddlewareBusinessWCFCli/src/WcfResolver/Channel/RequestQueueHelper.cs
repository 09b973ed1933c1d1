/*
 * Process-wide registry of RequestQueue objects held in a static list. GetRequestQueue finds or
 * creates the queue for a ThreadId, and RemoveRequestQueue drops it, which ServerThread calls when
 * it finishes. A timer started with the singleton removes queues created more than
 * Config.IdleSessionTimeOut hours ago. List changes are made under a lock on the singleton
 * instance.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel
{
    public  class RequestQueueHelper
    {
        private Timer m_ClearIdleSessionTimer;

        private static RequestQueueHelper instanse = null;

        public static RequestQueueHelper Instance
        {
            get
            {
                // The first access creates the instance and starts its cleanup timer; later
                // accesses return the same instance.
                if (instanse == null)
                {
                    instanse = new RequestQueueHelper(); 
                    instanse.StartClearSessionTimer();
                }
                return instanse;
            }
        }

        static  List<RequestQueue> ReqQueueList = new List<RequestQueue>();

        //静态队列，存放队列列表;静态队列，存放队列列表


        //获取队列
        public RequestQueue GetRequestQueue(string ThreadId,int TotalCount,string CustId,string BranchNo,string MethodName)
        {
            lock (this)
            {
                RequestQueue queue = null;

                try
                {
                    // Linear search by ThreadId. A queue is added here only when none matches, so
                    // each ThreadId is expected to appear once.
                    if (ReqQueueList != null && ReqQueueList.Count > 0)
                    {
                        for (int i = 0; i < ReqQueueList.Count; i++)
                        {
                            if (ReqQueueList[i].ThreadId == ThreadId)
                            {
                                queue = ReqQueueList[i];
                            }
                        }
                    }
                    // 没有找到队列
                    if (queue == null)
                    {
                        // 实例化队列  总价线程个数
                        queue = new RequestQueue(ThreadId, TotalCount, BranchNo, CustId,MethodName);
                        ReqQueueList.Add(queue);
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "GetRequestQueue","GetRequestQueue:"+exp.Message+","+exp.StackTrace);
                }
                return queue;
            }
        }
         
        //移除队列
        public void RemoveRequestQueue(RequestQueue currRequestQueue)
        {
            lock (this)
            {
                try
                {
                    if (ReqQueueList != null && ReqQueueList.Count > 0)
                    {
                        for (int i = 0; i < ReqQueueList.Count; i++)
                        {
                            // Matches by ThreadId, not by reference, so a queue registered under
                            // that id is removed even if a different object was passed in.
                            if (ReqQueueList[i].ThreadId == currRequestQueue.ThreadId)
                            {
                                ReqQueueList.RemoveAt(i);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "RemoveRequestQueue", "RemoveRequestQueue:" + exp.Message + "," + exp.StackTrace);

                }
            }
        }

        /// <summary>
        /// 开启定时器
        /// </summary>
        private void StartClearSessionTimer()
        {
            // Config gives seconds but Timer takes milliseconds, so 600 becomes 600000: the first
            // tick comes after ten minutes and then one every ten minutes.
            int defaultClearInterval = Config.ClearIdleSessionInterval * 1000;
            // Every tick receives the same state object, which ClearIdleQueue uses as a lock so
            // that an overlapping tick is skipped. The field keeps a reference to the timer.
            m_ClearIdleSessionTimer = new Timer(ClearIdleQueue, new object(), defaultClearInterval, defaultClearInterval);

        }

        /// <summary>
        /// 时间到，清除过期的队列
        /// </summary>
        /// <param name="state"></param>
        private void ClearIdleQueue(object state)
        {
            if (Monitor.TryEnter(state))
            {
                try
                {
                    if (ReqQueueList != null)
                    {
                        DateTime dateTime = DateTime.Now;
                        // Age is measured from CreateDateTime, not from activity. With a 4-hour
                        // timeout, a run at 14:00 removes every queue created at or before 10:00.
                        DateTime timeOut = dateTime.AddHours(-Config.IdleSessionTimeOut);
                        // The matches are copied with ToList first, so the Remove calls do not
                        // alter the sequence being enumerated. Each Remove takes the same lock as
                        // GetRequestQueue. Only this list is pruned; ServerThreadHelper entries
                        // are left as they are.
                        Parallel.ForEach(ReqQueueList.Where(r => r.CreateDateTime <= timeOut).ToList(), s =>
                        {
                            LogWriter.Current.WriteText(AllowLogType.Pda, "ClearIdleQueue", "ClearIdleQueue obj:" + JsonConvert.SerializeObject(s));
                            lock (this)
                            {
                                ReqQueueList.Remove(s);
                            }
                        });
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "ClearIdleQueue", "ClearIdleQueue:" + exp.Message + "," + exp.StackTrace);

                }
                finally
                {
                    Monitor.Exit(state);
                }
            }

        }

    }
}
