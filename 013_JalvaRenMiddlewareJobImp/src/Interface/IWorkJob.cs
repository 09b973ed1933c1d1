namespace JalvaRen.Middleware.Job.Interface
{
    /// <summary>
    /// 定时作业接口
    /// </summary>
    public interface IWorkJob
    {
        /// <summary>
        /// 启动作业
        /// </summary>
        bool Start();

        /// <summary>
        /// 停止作业
        /// </summary>
        bool Stop();

        /// <summary>
        /// 作业是否已启动
        /// </summary>
        bool IsStart();

        /// <summary>
        /// 向作业推送数据
        /// </summary>
        void Put<T>(T model);
    }
}
