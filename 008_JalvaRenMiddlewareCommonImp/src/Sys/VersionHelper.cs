/*
 * Reads the program version from an XML file beside the executable. One shared instance is created
 * lazily, and GetVersion deserializes the file again on every call. It returns an empty CheckModel
 * instead of failing.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// 程序版本：读取程序目录下的Xml\Version.xml(根节点CheckModel，VersionCode为版本号)
    /// </summary>
    public class VersionHelper
    {
        private static VersionHelper _instance = null;
        private static object _objLock = new object();
        private readonly string _versionPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Xml\Version.xml");

        private VersionHelper()
        {
        }

        public static VersionHelper Current
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists.
                // The inner check stops two threads that both saw null from each creating an
                // instance.
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new VersionHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 读取版本文件；文件不存在或读取失败时返回VersionCode为null的对象
        /// </summary>
        public CheckModel GetVersion()
        {
            CheckModel result = new CheckModel();
            try
            {
                if (File.Exists(_versionPath))
                {
                    // FileShare.Read lets other readers open the file at the same time, but not
                    // writers.
                    using (FileStream fs = File.Open(_versionPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        CheckModel obj = SerializerHelper.XmlDeserializer<CheckModel>(fs);
                        if (obj != null)
                        {
                            result = obj;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including malformed XML, are logged and swallowed, and the empty model
                // created above is returned.
                LogWriter.Current.WriteEx(AllowLogType.Error, "读取版本文件异常!", ex);
            }
            return result;
        }
    }
}
