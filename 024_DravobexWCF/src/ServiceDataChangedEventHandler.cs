namespace Dravobex.WCF
{
    /// <summary>
    /// 通信客户端的变化事件
    /// </summary>
    public delegate void ServiceDataChangedEventHandler(ServiceOperationEventArgs e);
}
