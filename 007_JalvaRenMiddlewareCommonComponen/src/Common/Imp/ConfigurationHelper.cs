/*
 * Gives static access to the running application's connection strings, appSettings and base
 * directory. It also opens a separate configuration file by path and resolves paths stored in
 * appSettings against the base directory. The type-name converter lets configuration properties
 * hold a System.Type written as an assembly-qualified name.
 */
using System;
using System.Configuration;
using System.IO;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    public class AssemblyQualifiedTypeNameConverter : ConfigurationConverterBase
    {
        public override object ConvertFrom(
            System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value)
        {
            string typeName = (string)value;
            // A null or empty setting converts to null instead of failing.
            if (String.IsNullOrEmpty(typeName))
            {
                return null;
            }
            // Passing false makes an unknown name return null rather than throw, so the failure is
            // raised below with the type name in its message.
            Type typeValue = Type.GetType(typeName, false);
            if (typeValue == null)
            {
                throw new ArgumentException(String.Format("不能加载类型\"{0}\"", typeName));
            }
            return typeValue;
        }

        public override object ConvertTo(
            System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value,
            Type destinationType)
        {
            Type typeValue = value as Type;
            if (null == typeValue)
            {
                throw new ArgumentNullException("value");
            }
            return typeValue.AssemblyQualifiedName;
        }
    }

    /// <summary>
    /// 配置文件
    /// </summary>
    public class ConfigurationHelper
    {
        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetConnectionString(string name)
        {
            // name must exist under connectionStrings; for a missing entry the indexer returns
            // null, and reading ConnectionString then throws.
            return ConfigurationManager.ConnectionStrings[name].ConnectionString;
        }

        /// <summary>
        /// 获取配置AppSetting
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetAppSetting(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }

        /// <summary>
        /// 当前根目录
        /// </summary>
        public static string CurrentAppPath
        {
            get
            {
                return AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
        }

        /// <summary>
        /// 获取文件路径是否可用
        /// </summary>
        /// <param name="configPath"></param>
        /// <returns></returns>
        public static bool CheckPath(string configPath)
        {
            return File.Exists(configPath);
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static Configuration GetConfiguration(string config)
        {
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap { ExeConfigFilename = config };
            // ConfigurationUserLevel.None opens the given file as application-level configuration
            // without any per-user files.
            return ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// 相对配置文件路径
        /// </summary>
        /// <param name="configName"></param>
        /// <returns></returns>
        public static string GetConfig(string configName)
        {
            string configPath = ConfigurationManager.AppSettings[configName];
            // The setting must exist and be non-empty, because its first character is read
            // directly.
            char flag = configPath[0];
            // A leading backslash is removed because Path.Combine returns a rooted second path
            // unchanged, which would drop CurrentAppPath; for example, \conf\a.config becomes
            // conf\a.config.
            if (flag == '\\')
            {
                configPath = configPath.Substring(1);
            }
            // A leading ~ is taken to be followed by one separator, so two characters are removed:
            // ~/conf/a.config becomes conf/a.config under the application base.
            if (flag == '~')
            {
                configPath = configPath.Substring(2);
            }
            return Path.Combine(CurrentAppPath, configPath);
        }

    }

}
