/*
 * Producer side of a RequestQueue. Each DoWork call enqueues one fragment with its index and wakes
 * any ServerThread waiting on that queue.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel;
 
namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread
{
    public class ClientThread
    {

        /// <summary>
        /// 公共资源
        /// </summary>
        RequestQueue requestQueue;
       
        public ClientThread(RequestQueue requestQueue)
        {
            this.requestQueue = requestQueue;
        }

        /// <summary>
        /// 写公共资源
        /// </summary>
        public void DoWork(string Parts,int Index)
        {
            //客户端追加数据到公共资源
            requestQueue.PutRequest(new Request(Parts, Index));
        }
    }
}
