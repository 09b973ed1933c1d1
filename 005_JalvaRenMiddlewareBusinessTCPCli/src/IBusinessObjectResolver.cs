namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 业务对象解析器接口
    /// </summary>
    public interface IBusinessObjectResolver
    {

        /// <summary>
        /// 解析工作类型并且执行具体操作
        /// </summary>
        /// <param name="commandName">工作类型</param>
        /// <param name="parameter">工作参数</param>
        /// <param name="brancheNo">brancheNo</param>
        /// <param name="cmdId">cmdId</param>
        /// <param name="custid">custid</param>
        string ExecuteCommand(string commandName, string parameter, int cmdId = 0, int custid = 0, string brancheNo = "");

    }
}
