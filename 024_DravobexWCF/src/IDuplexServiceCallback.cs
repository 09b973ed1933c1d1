/*
 * Lets a callback object report server-initiated operations through a single event.
 */
namespace Dravobex.WCF
{
    /// <summary>
    /// 双工回调对象：服务端对客户端的操作通过此事件通知
    /// </summary>
    public interface IDuplexServiceCallback
    {
        event ServiceDataChangedEventHandler ServiceDataChanged;
    }
}
