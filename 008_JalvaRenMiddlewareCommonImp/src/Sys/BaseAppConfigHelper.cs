/*
 * Loads the base application settings from XML\BaseAppConfig.xml under the application base
 * directory and keeps them in memory as a list. It can write that list back to the same file, and
 * it can read an SQL script file as UTF-8 text. Current hands out one shared instance, but nothing
 * is read until Load is called; before that, ConfigItems is the empty list created with the
 * object. Flush saves whatever ConfigItems holds at that moment, so edits made to the returned
 * list are what get saved. Every failure is logged and swallowed rather than thrown.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class BaseAppConfigHelper
    {
        private List<BaseAppConfigItem> _configItems = new List<BaseAppConfigItem>();
        /// <summary>
        /// Resolved once per process and shared by Load and Flush.
        /// </summary>
        private static readonly string _baseAppConfigUrl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML\\BaseAppConfig.xml");
        private static BaseAppConfigHelper _instance = null;
        private static object _objLock = new object();

        private BaseAppConfigHelper()
        {

        }

        public static BaseAppConfigHelper Current
        {
            get
            {
                
                // The instance is created on first access. The constructor does nothing, so no
                // file is read until Load is called.
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        _instance = new BaseAppConfigHelper();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 加载配置数据到缓存
        /// </summary>
        public void Load()
        {
            //基础配置参数加载
            try
            {
                using (FileStream fs = File.Open(_baseAppConfigUrl, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Load replaces the list object, so a reference taken from ConfigItems before
                    // the call keeps the old items. If opening or deserialising throws, the
                    // previous list stays in place.
                    _configItems = SerializerHelper.XmlDeserializer<List<BaseAppConfigItem>>(fs);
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
        public List<BaseAppConfigItem> ConfigItems
        {
            get
            {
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
                // The url is combined with the base directory, so a relative path resolves next to
                // the executable. If the file cannot be opened or read, the error is logged and
                // the empty string is returned.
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
            return sqlStr;
        }


        /// <summary>
        /// 调用刷新配置信息
        /// </summary>
        public bool Flush()
        {
            bool result = false;
            try
            {
                // For a base directory D, the path is D\XML\BaseAppConfig.xml, so this yields
                // D\XML. That directory is created if it is missing, so File.Create below has
                // somewhere to write.
                int lastIndex = _baseAppConfigUrl.LastIndexOf("\\");
                string dirPath = _baseAppConfigUrl.Substring(0, lastIndex);
                //判断文夹是否存在
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                //判断文件是否存在
                if (File.Exists(_baseAppConfigUrl))
                {
                    // Deleting first means File.Create always starts from an empty file. If a
                    // later step throws, Flush logs the error and returns false.
                    File.Delete(_baseAppConfigUrl);
                }
                using (FileStream sw = File.Create(_baseAppConfigUrl))
                {
                    //Xml序列化
                    byte[] dataStrGbk = StreamIOHelper.ReadStreamBytes(SerializerHelper.XmlSerialize<List<BaseAppConfigItem>>(ConfigItems), true);
                    sw.Write(dataStrGbk, 0, dataStrGbk.Length);

                    LogWriter.Current.WriteText(AllowLogType.Debug, "BaseAppConfigHelper系统设置配置文件-Flush()", string.Format("开始:写入文件:{0}", _baseAppConfigUrl));
                }
                // True is returned only after the serialised bytes have been written without an
                // exception.
                result = true;
                LogWriter.Current.WriteText(AllowLogType.Debug, "BaseAppConfigHelper系统设置配置文件-Flush()", string.Format("结束"));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "BaseAppConfigHelper 系统设置配置文件-Flush()异常", ex);
            }
            return result;
        }
    }
}
