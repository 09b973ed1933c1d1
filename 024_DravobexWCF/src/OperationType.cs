namespace Dravobex.WCF
{
    /// <summary>
    /// 通信客户端的操作类型
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 服务端测试与客户端的连接
        /// </summary>
        Test
    }
}
