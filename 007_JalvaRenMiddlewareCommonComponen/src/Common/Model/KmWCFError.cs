namespace JalvaRen.Middleware.Common.Component.Common.Model
{
    /// <summary>
    /// 云端WCF转发应答的错误码(WCFResult.code为其数值)
    /// </summary>
    public enum KmWCFError
    {
        /// <summary>
        /// 参数反序列化失败
        /// </summary>
        DeserializeObject = 1001,
        /// <summary>
        /// 客户端版本过低，不支持该指令
        /// </summary>
        Client_VersionError = 1002,
        /// <summary>
        /// 取数据异常
        /// </summary>
        DataExceptionGranted = 1003
    }
}
