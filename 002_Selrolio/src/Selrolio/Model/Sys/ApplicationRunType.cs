/*
 * A single static flag shared by the whole process, false until set.
 */
namespace Selrolio.Model.Sys
{
    public static class ApplicationRunType
    {
        /// <summary>
        /// 已安装系统服务：门店服务由系统服务运行，窗体只维护配置
        /// </summary>
        public static bool isWinFormAndServiceRunning = false;
    }
}
