/*
 * WCF service the server calls back into, with one instance per session and calls allowed to run
 * concurrently. Execute hands each command to the resolver that AbsBusinessObjectResolver.Create
 * picks for the command name and returns its string result. TestConnect raises ServiceDataChanged
 * with a Test operation and always answers true.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver;
using Dravobex.WCF.Contracts;
using System.ServiceModel;

namespace JalvaRen.Middleware.Business.WCFClient
{
    #region 服务器和客户端重DataSnap通信活动的状态
    /// <summary>
    /// 服务器和客户端重DataSnap通信活动的状态
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession,
  ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class BusinessToOfflineService : IToOfflineService, Dravobex.WCF.IDuplexServiceCallback
    {
        /// <summary>
        /// Subscribers to this session's instance are told of connection tests through
        /// OnServiceDataChanged.
        /// </summary>
        public event Dravobex.WCF.ServiceDataChangedEventHandler ServiceDataChanged;

        /// <summary>
        /// 重新连接
        /// </summary>
        /// <param name="key"></param>
        public void Reconnect(string key)
        {
        }

        /// <summary>
        /// 此方法用于通信客户端处理
        /// </summary>
        /// <param name="commandName"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string Execute(string commandName, string parameter, int custid, string branchno)
        {
            // The command name is used twice: to choose the resolver, and as the command that
            // resolver executes.
            return AbsBusinessObjectResolver.Create(commandName).ExecuteCommand(commandName, parameter, custid, branchno);
        }

        /// <summary>
        /// 测试与服务端的连接是否正常
        /// </summary>
        /// <param name="testMessage"></param>
        /// <returns></returns>
        public bool TestConnect(string testMessage)
        {            
            //执行通信客户端在线的事件
            Dravobex.WCF.ServiceOperationEventArgs eventArgs = new Dravobex.WCF.ServiceOperationEventArgs(Dravobex.WCF.OperationType.Test, null);
            OnServiceDataChanged(eventArgs);
            return true;
        }

        /// <summary>
        /// 通信客户端的变化事件，在这里进行通知
        /// </summary>
        /// <param name="e"></param>
        private void OnServiceDataChanged(Dravobex.WCF.ServiceOperationEventArgs e)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null reference, which matters because calls may
            // run concurrently.
            Dravobex.WCF.ServiceDataChangedEventHandler clientChanged = ServiceDataChanged;
            if (clientChanged != null)
            {
                clientChanged(e);
            }
        }

    }
    #endregion
}
