namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// tcp命令 抽象类
    /// </summary>
    public abstract class AbsCmdProcessor
    {

        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public virtual void ProcessCommand()
        {
        }
    }
}
