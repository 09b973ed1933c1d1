/*
 * Resolves Config/Services.config under the application base directory, returning null when the
 * file is absent.
 */
using System;
using System.IO;

namespace Dravobex.WCF.Model
{
    /// <summary>
    /// 双工客户端终结点配置文件的位置
    /// </summary>
    public static class ServicesConfig
    {
        /// <summary>
        /// 程序目录下的终结点配置文件（system.serviceModel/client）
        /// </summary>
        public const string ConfigFileName = "Config\\Services.config";

        /// <summary>
        /// 返回终结点配置文件的完整路径；文件不存在时返回null，此时使用程序自身的配置文件
        /// </summary>
        public static string GetConfigPath()
        {
            // The backslash is swapped for the platform separator so the relative path also
            // resolves on non-Windows systems.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName.Replace('\\', Path.DirectorySeparatorChar));
            return File.Exists(path) ? path : null;
        }
    }
}
