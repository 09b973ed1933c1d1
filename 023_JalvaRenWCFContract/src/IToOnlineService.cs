using System.ServiceModel;
using Dravobex.WCF.Contracts;

namespace JalvaRen.WCF.Contract
{
    /// <summary>
    /// 云端双工服务：门店（离线端）以Key登入并定时心跳，服务端经回调IToOfflineService下发命令
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IToOfflineService), SessionMode = SessionMode.Required)]
    public interface IToOnlineService
    {
        /// <summary>
        /// 以门店Key登入，成功返回true
        /// </summary>
        [OperationContract]
        bool LogonIn(string key);

        /// <summary>
        /// 心跳，保持会话
        /// </summary>
        [OperationContract]
        void Heart(string key);
    }
}
