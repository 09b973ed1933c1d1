/*
 * Reads one header of the incoming WCF web request, returning null whenever there is no web
 * operation context.
 */
using System.ServiceModel.Web;

namespace JalvaRen.WCF
{
    /// <summary>
    /// 读取当前WCF REST请求的请求头
    /// </summary>
    public static class WCFRESTHeadHelper
    {
        /// <summary>
        /// 获取当前请求中名为name的请求头；不在REST请求中(如双工调用)或没有该请求头时返回null
        /// </summary>
        public static string GetHeadValue(string name)
        {
            var context = WebOperationContext.Current;
            if (context == null || context.IncomingRequest == null || context.IncomingRequest.Headers == null)
            {
                return null;
            }
            // The header lookup ignores case and yields null when the header is absent.
            return context.IncomingRequest.Headers[name];
        }
    }
}
