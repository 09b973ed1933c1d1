namespace JalvaRen.WCF.Contract.Message
{
    /// <summary>
    /// 双工消息的命名空间（客户端以 using Message = JalvaRen.WCF.Contract.Message 引用）
    /// </summary>
    public static class MessageNamespace
    {
    }
}
