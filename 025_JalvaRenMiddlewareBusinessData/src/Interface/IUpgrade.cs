namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 程序升级的入口(启动时由配置更新调用)
    /// </summary>
    public abstract class IUpgrade
    {
        /// <summary>
        /// 开始升级；返回true表示升级已接管启动
        /// </summary>
        public abstract bool BeginUpgrade();
    }
}
