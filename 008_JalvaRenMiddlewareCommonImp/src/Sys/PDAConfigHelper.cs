/*
 * Keeps PDA settings in memory as a list deserialised from XML\PDAConfig.xml under the application
 * base directory. It also reads SQL script files as UTF-8 text. Unlike the base application
 * helper, it loads the file in its constructor, and there is no method to write the list back.
 * Errors are logged and swallowed.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class PDAConfigHelper
    {
        public static PDAConfigHelper Current
        {
            get
            {
                // The first access creates the instance, and the constructor reads the file right
                // then.
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        _instance = new PDAConfigHelper();
                    }
                }
                return _instance;
            }
        }

        private List<PDAConfigItem> _configItems = new List<PDAConfigItem>();
        private static readonly string _baseAppConfigUrl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML\\PDAConfig.xml");
        private static PDAConfigHelper _instance = null;
        private static object _objLock = new object();



        /// <summary>
        /// Public, so every new PDAConfigHelper() reads the file again; Current returns the shared
        /// one.
        /// </summary>
        public PDAConfigHelper()
        {
            //基础配置参数加载
            try
            {
                using (FileStream fs = File.Open(_baseAppConfigUrl, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // If opening or deserialising throws, the error is logged and _configItems
                    // keeps the empty list assigned by its initializer.
                    _configItems = SerializerHelper.XmlDeserializer<List<PDAConfigItem>>(fs);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "基础配置加载异常!", ex);
            }
        }

        /// <summary>
        /// 配置节点
        /// </summary>
        public List<PDAConfigItem> ConfigItems
        {
            get
            {
                // The live list is returned, so changes made by callers are seen by everyone using
                // this instance.
                return _configItems;
            }
        }

        /// <summary>
        /// 通过Url获取Sql脚本
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetSqlByUrl(string url)
        {
            string sqlStr = string.Empty;
            try
            {
                // Relative to the base directory. If the url is already absolute, Path.Combine
                // returns it unchanged.
                using (FileStream fs = File.Open(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    byte[] sqlBits = StreamIOHelper.ReadStreamBytes(fs, false);
                    sqlStr = Encoding.UTF8.GetString(sqlBits);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "通过Url获取Sql脚本异常!", ex);
            }
            // On any failure this is the empty string, so callers cannot tell a missing file from
            // an empty one.
            return sqlStr;
        }
    }
}
