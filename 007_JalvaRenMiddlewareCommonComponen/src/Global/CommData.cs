/*
 * Holds process-wide settings: a log upload flag (0 or 1) and two SQL timeouts. The timeouts are
 * read once from appSettings and default to 15 and 600 when their keys are absent.
 */
using System.Configuration;

namespace JalvaRen.Middleware.Common.Component.Global
{
    public static class CommData
    {
        /// <summary>
        /// 是否主传日志，0为否，1为是
        /// </summary>
        public static int HasLogUploadMenu = 0;

        public static int SQLTimeOut = int.Parse((ConfigurationManager.AppSettings["SQLTimeOut"]??"15").ToString());
        /// <summary>
        /// 读写超时时间(主要用于更新指令时)
        /// </summary>
        public static int SQLTimeOut2 = int.Parse((ConfigurationManager.AppSettings["SQLTimeOut2"] ?? "600").ToString());
    }
}
