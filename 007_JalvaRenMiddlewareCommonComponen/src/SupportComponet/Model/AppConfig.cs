/*
 * Resolves program settings by a fixed lookup order. TCP settings go through GetValue: appSettings
 * first, then the application XML file, then the hard default. The two file paths read only
 * appSettings, since the XML lookup itself needs AppConfigXml to find its file. Numeric settings
 * pass through TryTypeConverter.StringToInt with the default given alongside, and every property
 * re-reads its sources on each access, with no value held in this class.
 */
using System;
using System.Configuration;
using System.IO;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 程序配置项。路径与TCP设置取自appSettings（没有时取默认值），
    /// GetValueFromAppConfigXml读应用XML配置(appSettings "AppConfigXml"，默认Config\AppConfig.xml)。
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// 日志配置文件(相对程序目录)
        /// </summary>
        public static string LogConfig
        {
            get { return GetAppSetting("LogConfig", Path.Combine("Config", "LogConfig.xml")); }
        }

        /// <summary>
        /// 应用XML配置文件(相对程序目录)
        /// </summary>
        public static string AppConfigXml
        {
            get { return GetAppSetting("AppConfigXml", Path.Combine("Config", "AppConfig.xml")); }
        }

        public static string TcpServerIp
        {
            get { return GetValue("TcpServerIp", "127.0.0.1"); }
        }

        public static int TcpServerPort
        {
            // No default port exists: with neither source set, the fallback is 0.
            get { return TryTypeConverter.StringToInt(GetValue("TcpServerPort", null), 0); }
        }

        /// <summary>
        /// 断线重连间隔(毫秒)
        /// </summary>
        public static int TcpReConnectTime
        {
            get { return TryTypeConverter.StringToInt(GetValue("TcpReConnectTime", null), 5000); }
        }

        /// <summary>
        /// 断线重连次数
        /// </summary>
        public static int TcpReConnectTimes
        {
            get { return TryTypeConverter.StringToInt(GetValue("TcpReConnectTimes", null), 3); }
        }

        /// <summary>
        /// 心跳/状态检查间隔(毫秒)
        /// </summary>
        public static int SocketHeart
        {
            get { return TryTypeConverter.StringToInt(GetValue("SocketHeart", null), 30000); }
        }

        /// <summary>
        /// 读应用XML配置中Name为key的Value，没有文件或没有该项时返回null
        /// </summary>
        public static string GetValueFromAppConfigXml(string key)
        {
            try
            {
                // The relative path is resolved against the application base directory, not the
                // working directory.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppConfigXml);
                if (!File.Exists(path))
                {
                    return null;
                }
                ConfigHelper.AppConfig cfg;
                if (ConfigHelper.GetInstance(path).AppLists.TryGetValue(key, out cfg))
                {
                    return cfg.Value;
                }
            }
            catch
            {
            }
            // Any error while reading or parsing the file is swallowed and also ends here as null,
            // the same as a missing key.
            return null;
        }

        private static string GetValue(string key, string defaultVal)
        {
            return ConfigurationManager.AppSettings[key] ?? GetValueFromAppConfigXml(key) ?? defaultVal;
        }

        private static string GetAppSetting(string key, string defaultVal)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultVal;
        }
    }
}
