/*
 * Reads the service host list from an XML config file into ServiceHostXmlEntity objects. Current
 * builds one shared instance lazily from the file named by AppConfig.AppConfigXml under the
 * program directory. Load builds a separate, uncached instance from any path. All parsing happens
 * in the constructor, so ServiceHost is complete as soon as an instance exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 应用XML配置(AppConfig.AppConfigXml)中的服务宿主列表：
    /// &lt;ServiceHosts&gt;&lt;ServiceHost Name="..." Value="类型, 程序集" IsStart="true" /&gt;&lt;/ServiceHosts&gt;。
    /// 文件不存在时列表为空。
    /// </summary>
    public class AppXmlHelper
    {
        /// <summary>
        /// Volatile, so the unlocked null check in Current sees a fully built instance that another
        /// thread published.
        /// </summary>
        private static volatile AppXmlHelper _instance = null;
        private static object _objLock = new object();

        private AppXmlHelper(string xmlFile)
        {
            ServiceHost = new List<ServiceHostXmlEntity>();
            // A missing file yields an empty list; an existing file that is not well-formed XML
            // makes doc.Load throw.
            if (File.Exists(xmlFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                foreach (Dictionary<string, string> dic in XmlAnalysisHelper.GetNodeListAtt(doc, "//ServiceHosts/ServiceHost"))
                {
                    string name, value, isStart;
                    // An absent attribute leaves its variable null, so Name or Value can be null
                    // in the entity.
                    dic.TryGetValue("Name", out name);
                    dic.TryGetValue("Value", out value);
                    dic.TryGetValue("IsStart", out isStart);
                    // Only "true" in any case, or "1", sets IsStart: "TRUE" gives true, while "0",
                    // "yes" or a missing attribute give false.
                    ServiceHost.Add(new ServiceHostXmlEntity
                    {
                        Name = name,
                        Value = value,
                        IsStart = string.Equals(isStart, "true", StringComparison.OrdinalIgnoreCase) || isStart == "1"
                    });
                }
            }
        }

        public static AppXmlHelper Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        // The second check inside the lock means two threads that both pass the
                        // first check build only one instance; if the constructor throws,
                        // _instance stays null and the next call retries.
                        if (_instance == null)
                        {
                            _instance = new AppXmlHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppConfig.AppConfigXml));
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 读指定文件(用于测试或另一个配置文件)
        /// </summary>
        public static AppXmlHelper Load(string xmlFile)
        {
            // Each call parses the file again and leaves Current unchanged.
            return new AppXmlHelper(xmlFile);
        }

        public List<ServiceHostXmlEntity> ServiceHost { get; private set; }
    }
}
