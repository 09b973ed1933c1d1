/*
 * Blocking queue of message fragments for one transfer, keyed by ThreadId. ClientThread adds
 * fragments through PutRequest, and ServerThread waits for them in GetRequest. TotalCount tells
 * the consumer how many fragments to take. CustId, BranchNo and MethodName are handed to its
 * callback, and CreateDateTime lets RequestQueueHelper expire old queues. The methods lock on the
 * instance itself, which is also the Monitor object that is waited on and pulsed.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel
{
    /// <summary>
    /// 队列类：实现消费者生产者模式。根据线程唯一标识。
    /// </summary>
    public  class RequestQueue
    {
        /// <summary>
        /// 线程唯一
        /// </summary>
        public string ThreadId { get; set; }

        /// <summary>
        /// 账套号
        /// </summary>
        public string CustId { get; set; }

        //角色方法名
        public string MethodName { get; set; }

        public string BranchNo { get; set; }

        /// <summary>
        /// 总计数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 队列对象
        /// </summary>
        public Queue<Request> ShareQueue = new Queue<Request>();

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDateTime { get; set; } = DateTime.Now;


        /// <summary>
        /// 构造方法
        /// </summary>
        public RequestQueue(string ThreadId, int TotalCount, string BranchNo, string CustId,string MethodName)
        {
            this.ThreadId = ThreadId;
            this.TotalCount = TotalCount;
            this.BranchNo = BranchNo;
            this.CustId = CustId;
            this.MethodName = MethodName;

        }
        /// <summary>
        /// 出队列
        /// </summary>
        public Request GetRequest()
        {
            lock (this)
            {
                // A loop, not a single check, because PulseAll wakes every waiter and only one may
                // find the fragment; the rest must wait again. Monitor.Wait releases the lock
                // while blocked and retakes it before returning. An exception from it is logged
                // and the wait resumes.
                while (ShareQueue.Count == 0)
                {
                    try
                    {
                        Monitor.Wait(this);
                    }
                    catch (Exception exp)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "GetRequest", "GetRequest:" + exp.Message + "," + exp.StackTrace);
                    }
                }
                return ShareQueue.Dequeue();
            }
        }

        /// <summary>
        /// 入队列
        /// </summary>
        /// <param name="req"></param>
        public void PutRequest(Request req)
        {
            lock (this)
            {
                ShareQueue.Enqueue(req);
                // Wakes every thread blocked in GetRequest on this queue, and each one rechecks
                // the count.
                Monitor.PulseAll(this);
            }
        }

        /// <summary>
        /// 返回队列数
        /// </summary>
        public int GetQueueCount()
        {
            lock (this)
            {
                return ShareQueue.Count; //队列数
            }
        }

    }

}
