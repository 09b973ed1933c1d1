/*
 * Loads and saves the ERP settings transfer object as an XML file in the application's base
 * directory. Current lazily creates one shared instance and loads the file into CurrentObj on
 * first access. Flush replaces the file with a fresh serialization of the given model. Both
 * methods swallow exceptions: Load then leaves CurrentObj unset, and Flush returns false.
 */
using System;
using JalvaRen.Middleware.UI.Control.ErpStartUp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.IO;

namespace JalvaRen.Middleware.StartUp
{
    public class ERPYunShangZhuShouTransDTOHelper
    {
        public ERPYunShangZhuShouTransDTO CurrentObj
        {
            get;set;
        }

        public ERPYunShangZhuShouTransDTOHelper()
        {
        }
        static ERPYunShangZhuShouTransDTOHelper _instance = null;
        static object _objLock = new object();

        public static ERPYunShangZhuShouTransDTOHelper Current
        {
            get {

                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        // The instance is created and loaded while the lock is held, so a caller
                        // sees CurrentObj as loaded from the file, or null if loading failed.
                        _instance = new ERPYunShangZhuShouTransDTOHelper();
                        _instance.Load();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 加载配置数据
        /// </summary>
        public void Load()
        {
            try
            {
                // FileShare.ReadWrite lets the file be read even while another handle has it open
                // for reading or writing.
                using (FileStream fsr = File.Open(_configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    CurrentObj = FileIOHelper.XmlDeserializer<ERPYunShangZhuShouTransDTO>(fsr);
                }
            }
            catch (Exception)
            {
            }
        }

        public bool Flush(ERPYunShangZhuShouTransDTO model)
        {
            bool flag = false;
            try
            {
                // The directory is everything before the last backslash, which for this path is
                // the base directory itself.
                int pos = _configFilePath.LastIndexOf("\\");
                string dir = _configFilePath.Substring(0, pos);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(_configFilePath))
                {
                    // The old file is deleted first, so File.Create below always starts from a
                    // new, empty file.
                    File.Delete(_configFilePath); ;
                }

                using (FileStream fs = File.Create(_configFilePath))
                {
                    // The model is serialized to a stream, and that stream's bytes are written to
                    // the file in one call.
                    byte[] buffer = FileIOHelper.ReadStreamBytes(FileIOHelper.XmlSerialize<ERPYunShangZhuShouTransDTO>(model),true);
                    fs.Write(buffer, 0, buffer.Length);
                }
                flag = true;
            }
            catch (Exception)
            {
            }
            // True only when every step above completed without throwing.
            return flag;
        }

        /// <summary>
        /// 中间件配置文件
        /// </summary>
        private readonly string _configFilePath =System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ERPYunShangZhuShouTransDTO.xml");
    }
}
