/*
 * Two-call lifecycle contract; ServiceHostXmlEntity.Value names an implementing type, and IsStart
 * chooses whether it runs.
 */
namespace JalvaRen.Middleware.Common.Component.SupportComponet.Interface
{
    /// <summary>
    /// 可由配置启动、停止的服务宿主
    /// </summary>
    public interface IServiceHost
    {
        void Start();

        void Stop();
    }
}
