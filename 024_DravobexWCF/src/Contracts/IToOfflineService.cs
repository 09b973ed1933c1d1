using System.ServiceModel;

namespace Dravobex.WCF.Contracts
{
    /// <summary>
    /// 双工回调契约：服务端（在线）调用客户端（离线门店）
    /// </summary>
    [ServiceContract]
    public interface IToOfflineService
    {
        /// <summary>
        /// 通知客户端重新连接
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Reconnect(string key);

        /// <summary>
        /// 服务端下发命令，客户端执行后返回结果
        /// </summary>
        [OperationContract]
        string Execute(string commandName, string parameter, int custid, string branchno);

        /// <summary>
        /// 测试与客户端的连接是否正常
        /// </summary>
        [OperationContract]
        bool TestConnect(string testMessage);
    }
}
