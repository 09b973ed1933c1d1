/*
 * Loads an XML configuration file once, caches each appSettings add element keyed by its Name
 * attribute, and writes value changes back to the same file. One shared instance is created on the
 * first GetInstance call. Read fills the cache only while no document is loaded. UpdateNode edits
 * the loaded document, saves it, and then patches the matching cache entry, so AppLists stays in
 * step with the file.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    public class ConfigHelper
    {
        private XmlDocument _xmlDoc;
        private readonly String _xmlpath;
        private Dictionary<string, AppConfig> _appList = null;

        /// <summary>
        /// Holds the one shared instance; once it is set, the xmlpath passed to every later
        /// GetInstance call is ignored.
        /// </summary>
        private static ConfigHelper _instance = null;
        public static ConfigHelper GetInstance(string xmlpath)
        {
            if (_instance == null)
            {
                _instance = new ConfigHelper(xmlpath);
            }
            return _instance;
        }

        public Dictionary<string, AppConfig> AppLists
        {
            get
            {
                return _appList;
            }
        }

        private ConfigHelper(string xmlpath)
        {
            try
            {
                _xmlpath = xmlpath;
                Read();
            }
            catch (Exception ex)
            {
                // Wraps any load or parse failure, including the duplicate-name error from Read,
                // so callers see one exception with the original attached as its inner exception.
                throw new Exception("配置文件初始化异常" + ex.Message, ex);
            }
        }

        ~ConfigHelper()
        {
            if (_appList != null)
            {
                _appList.Clear();
            }
        }

        private void Read()
        {
            // Because the document is loaded only while it is null, a second Read on the same
            // instance does nothing and never picks up changes made to the file from outside.
            if (_xmlDoc == null)
            {
                _xmlDoc = new XmlDocument();
                _xmlDoc.Load(_xmlpath);
                if (_appList != null)
                {
                    _appList.Clear();
                }
                _appList = new Dictionary<string, AppConfig>();
                XmlNodeList nodes = _xmlDoc.SelectNodes("//configuration//appSettings/add");
                if (nodes == null)
                {
                    throw new Exception("服务器配置文件版本列表不能为空，请在app.cfg文件中配置!");
                }
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType != XmlNodeType.Comment)
                    {
                        AppConfig cfg = new AppConfig();
                        // Name and Value are optional here; a missing attribute leaves the
                        // AppConfig default in place.
                        if (node.Attributes.GetNamedItem("Name") != null)
                        {
                            cfg.Name = node.Attributes["Name"].Value;
                        }
                        if (node.Attributes.GetNamedItem("Value") != null)
                        {
                            cfg.Value = node.Attributes["Value"].Value;
                        }
                        // Dictionary.Add throws on a repeated Name, so two add elements with the
                        // same Name make construction fail.
                        _appList.Add(cfg.Name, cfg);
                    }
                }
            }
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void UpdateNode(string name, string value)
        {
            if (_xmlDoc == null)
            {
                _xmlDoc = new XmlDocument();
                _xmlDoc.Load(_xmlpath);
            }
            XmlNodeList nodes = _xmlDoc.SelectNodes("//configuration//appSettings/add");
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        XmlElement xe = (XmlElement)node;
                        // Attribute names match case-sensitively, and only the first element whose
                        // Name equals name is changed.
                        if (xe.GetAttribute("Name") == name)
                        {
                            xe.Attributes["Value"].Value = value;
                            break;
                        }
                    }
                }

                _xmlDoc.Save(_xmlpath);
                if (_appList == null)
                {
                    Read();
                }
                else
                {
                    // The cache is patched in place rather than re-read; name must already be a
                    // key in AppLists, or the indexer throws KeyNotFoundException after the file
                    // has been saved.
                    _appList[name].Value = value;
                }
            }
        }

        public class AppConfig
        {
            private string _name = string.Empty;
            private string _value = string.Empty;
            public string Name
            {
                get
                {
                    return _name;
                }
                set 
                {
                    _name = value;
                }
            }
            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }
        }
    }
}
