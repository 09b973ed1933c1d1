/*
 * One configured host entry pairing a display name with a loadable type name and start flag.
 */
namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 应用XML中的一个服务宿主：Value为实现IServiceHost的类型全名(“类型, 程序集”)，IsStart为是否启动
    /// </summary>
    public class ServiceHostXmlEntity
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public bool IsStart { get; set; }
    }
}
