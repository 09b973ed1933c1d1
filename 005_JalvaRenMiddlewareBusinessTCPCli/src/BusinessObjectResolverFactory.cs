/*
 * Holds one process-wide resolver in a static field. Register replaces it, and GetResolver returns
 * it, creating a BusinessTCPObjectResolver when nothing has been registered yet.
 */
namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 业务对象的解析器
    /// </summary>
    public  class BusinessObjectResolverFactory
    {

        /// <summary>
        /// 当前使用的场景解析器
        /// </summary>
        static IBusinessObjectResolver _resolver = null;

        /// <summary>
        /// 设定当前使用的解析器
        /// </summary>
        /// <param name="resolver"></param>

        public static void Register(IBusinessObjectResolver resolver)
        {
            _resolver = resolver;
        }

        /// <summary>
        /// 得到当前的解析器
        /// </summary>
        /// <returns></returns>
        public static IBusinessObjectResolver GetResolver()
        {
            // Registering null makes the next call fall back to a newly created default resolver.
            if (_resolver == null)
            {
                _resolver = new BusinessTCPObjectResolver();
            }

            return _resolver;
        }

    }
}
