/*
 * Keeps one ServerThread per RequestQueue ThreadId in a static list. GetServerThread returns the
 * thread registered for a queue, or creates and registers one. RemoveServerThread drops it by
 * ThreadId, which ServerThread calls when its work ends. Both methods lock on the singleton
 * instance while scanning or changing the list.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel
{
    public  class ServerThreadHelper
    {

        static List<ServerThread> ServerThreadList = new List<ServerThread>();

        private static ServerThreadHelper instanse = null;

        public static ServerThreadHelper Instance
        {
            get
            {
                // Created on first access. There is no timer here, so entries leave the list only
                // through RemoveServerThread.
                if (instanse == null)
                {
                    instanse = new ServerThreadHelper();
                }
                return instanse;
            }
        }

        //获取服务器线程
        public ServerThread GetServerThread(RequestQueue queue)
        {
            lock (this)
            {
                ServerThread serverThread = null;

                try
                {
                    if (ServerThreadList != null && ServerThreadList.Count > 0)
                    {
                        for (int i = 0; i < ServerThreadList.Count; i++)
                        {
                            // Matches on the thread's queue ThreadId, so a second queue object
                            // with the same id still gets the existing thread, which stays bound
                            // to the earlier queue.
                            if (ServerThreadList[i].RequestQueue.ThreadId == queue.ThreadId)
                            {
                                serverThread = ServerThreadList[i];
                            }
                        }
                    }
                    // 没有找到线程
                    if (serverThread == null)
                    {
                        // The new ServerThread is only registered here; nothing in this method
                        // starts its DoWork.
                        serverThread = new ServerThread(queue);
                        ServerThreadList.Add(serverThread);
                    }

                }
                catch (Exception exp)
                {
                    // The error is logged and serverThread is returned as it stood when the
                    // exception occurred.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "GetServerThread", "GetServerThread:" + exp.Message + "," + exp.StackTrace);
                }
                return serverThread;
            }
        }

        //移除服务器线程
        public void RemoveServerThread(RequestQueue currRequestQueue)
        {
            lock (this)
            {
                try
                {
                    if (ServerThreadList != null && ServerThreadList.Count > 0)
                    {
                        for (int i = 0; i < ServerThreadList.Count; i++)
                        {
                            // Compared by ThreadId, the same way GetServerThread looks threads up.
                            if (ServerThreadList[i].RequestQueue.ThreadId == currRequestQueue.ThreadId)
                            {
                                ServerThreadList.RemoveAt(i);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "RemoveServerThread", "RemoveServerThread:" + exp.Message + "," + exp.StackTrace);

                }
            }
        }

    }
}
