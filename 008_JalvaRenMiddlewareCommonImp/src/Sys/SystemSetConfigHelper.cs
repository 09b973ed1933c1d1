/*
 * Keeps one shared copy of the system settings read from Config\SystemSetConfig.xml under the
 * application base directory, plus per-customer part files named "<custId>_SystemSetConfig.xml" in
 * the same folder. The private constructor runs Load, which reads the main file and builds the
 * database connection string on SystemCacheHelper.Current from the DataBase section. Load then
 * runs LoadPart, which fills the part dictionaries keyed by each file-name prefix. Flush writes
 * SystemSetModel back to the main file and Flush(custId) writes it to a part file, both after
 * stamping Header.ValidationCode with a hash of the Product, DataBase and ShopInfo sections.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Model.Data.UI;
using Newtonsoft.Json;
using System.IO;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// 系统设置配置文件功能类
    /// </summary>
    public class SystemSetConfigHelper
    {
        #region 私有成员

        /// <summary>
        /// Lock object taken only by the Current getter, to serialize the first construction.
        /// </summary>
        private static object _objLock = new object();

        /// <summary>
        /// Volatile, so a thread that sees a non-null value in the unlocked first check of Current
        /// also sees the fully constructed object.
        /// </summary>
        private static volatile SystemSetConfigHelper _instance = null;

        #endregion

        #region 私有字段

        /// <summary>
        /// Starts as unconfigured with no file; Load sets Configed only after the main file has
        /// been deserialized.
        /// </summary>
        private ConfigStatus _configStatus = ConfigStatus.NotConfigNotExistsSet;//配置状态

        private readonly string _configFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");//配置文件目录

        /// <summary>
        /// Built with a backslash separator; Flush, Flush(custId) and Remove recover the Config
        /// folder by cutting this path at its last backslash.
        /// </summary>
        private readonly string _configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\SystemSetConfig.xml");//配置文件地址

        /// <summary>
        /// Suffix that marks part files; the text before it becomes the dictionary key. The main
        /// file name has no leading underscore, so it never matches.
        /// </summary>
        private readonly string _partFileName = "_SystemSetConfig.xml";//配置分片文件名

        #endregion

        #region 构造函数

        private SystemSetConfigHelper()
        {
            // The dictionaries must exist before Load runs, because Load calls LoadPart, which
            // writes into ConfigPartStatus and SystemSetPartModel.
            this.ConfigPartStatus = new Dictionary<string, ConfigStatus>();
            this.SystemSetPartModel = new Dictionary<string, SystemSetConfigModel>();
            this.IsInitScriptPartFinish = new Dictionary<string, bool>();
            this.Load();
        }

        #endregion

        #region 对象
        /// <summary>
        /// 当前对象
        /// </summary>
        public static SystemSetConfigHelper Current
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from each building an instance.
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SystemSetConfigHelper();
                        }
                    }
                }

                return _instance;
            }
            // Replaces the shared instance without taking the lock; assigning null makes the next
            // read of Current build and load a fresh instance.
            set
            {
                _instance = value;
            }
        }
        /// <summary>
        /// 系统设置Model
        /// </summary>
        public SystemSetConfigModel SystemSetModel
        {
            get;
            set;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 获取验证串MD5值
        /// </summary>
        /// <returns></returns>
        private string GetValidateMd5()
        {
            // Stays null when no model is loaded; ValidateHeader treats that case as valid and
            // does no comparison.
            string value = null;

            if (this.SystemSetModel != null)
            {
                //需要校验的三个节点
                string productHashStr = MD5Helper.GetMd5Hash(JsonConvert.SerializeObject(this.SystemSetModel.Product));
                // Each section is hashed separately from its JSON form, and the three hashes are
                // joined as "p|d|s" and hashed again. A change in any of the three sections
                // changes the result. Header takes no part in the hash, so storing the code there
                // does not alter it.
                string dataBaseHashStr = MD5Helper.GetMd5Hash(JsonConvert.SerializeObject(this.SystemSetModel.DataBase));
                string shopInfoHashStr = MD5Helper.GetMd5Hash(JsonConvert.SerializeObject(this.SystemSetModel.ShopInfo));

                //拼装后再MD5一次
                value = MD5Helper.GetMd5Hash(string.Format("{0}|{1}|{2}", productHashStr, dataBaseHashStr, shopInfoHashStr));
            }

            return value;
        }

        /// <summary>
        /// 设置头部信息
        /// </summary>
        private void SetHeader()
        {
            // Runs before each write so the stored code matches the sections being saved; it reads
            // SystemSetModel.Header, so Header must be non-null.
            this.SystemSetModel.Header.ValidationCode = this.GetValidateMd5();
        }

        /// <summary>
        /// 验证头部
        /// </summary>
        /// <returns></returns>
        private bool ValidateHeader()
        {
            // With no model loaded there is nothing to compare, so the result defaults to true;
            // otherwise the stored code must equal a hash freshly computed from the current
            // sections.
            bool value = true;

            if (this.SystemSetModel != null)
            {
                value = (this.SystemSetModel.Header.ValidationCode == this.GetValidateMd5());
            }

            return value;
        }
        #endregion

        #region 获取配置文件信息
        /// <summary>
        /// 配置文件分片加载(所有分片)
        /// </summary>
        public void LoadPart()
        {
            // Locks on the instance so concurrent LoadPart calls do not update the dictionaries at
            // the same time; Load and the Flush methods do not take this lock.
            lock (this)
            {
                int index = 0;
                // A missing Config folder leaves the dictionaries unchanged instead of throwing.
                if (Directory.Exists(this._configFileDir))
                {

                    DirectoryInfo dir = new DirectoryInfo(this._configFileDir);
                    // Only files directly in the Config folder are scanned. A name qualifies when
                    // it ends with the part suffix and has at least one character before it, so a
                    // file named exactly "_SystemSetConfig.xml" is skipped.
                    foreach (System.IO.FileInfo info in dir.GetFiles())
                    {
                        //找到分片文件,进行解析
                        if (info.Name.EndsWith(this._partFileName) && info.Name.Length > this._partFileName.Length)
                        {
                            #region 找到配置分片文件，解析并添加到节点内容中

                            //获取当前文件名的custId
                            index = info.Name.IndexOf(this._partFileName);
                            // IndexOf finds the first occurrence of the suffix; for
                            // "12_SystemSetConfig.xml" the index is 2 and the key is "12". The key
                            // stays text and is not checked to be a number.
                            string custIdStr = info.Name.Substring(0, index);

                            #region 加载文件状态

                            // Existing keys are overwritten and new ones added; keys from earlier
                            // calls whose files are now gone stay in both dictionaries.
                            if (this.ConfigPartStatus.ContainsKey(custIdStr))
                            {
                                this.ConfigPartStatus[custIdStr] = ConfigStatus.Configed;
                            }
                            else
                            {
                                this.ConfigPartStatus.Add(custIdStr, ConfigStatus.Configed);
                            }
                            #endregion

                            #region 加载文件model

                            // Read-only access with ReadWrite sharing lets the file be read while
                            // another handle has it open for writing.
                            using (FileStream stream = System.IO.File.Open(info.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // An exception while reading one part file ends the loop, so later
                                // files are not read; when called from Load, it is caught there
                                // and the result becomes false.
                                SystemSetConfigModel model = SerializerHelper.XmlDeserializer<SystemSetConfigModel>(stream);

                                if (this.SystemSetPartModel.ContainsKey(custIdStr))
                                {
                                    this.SystemSetPartModel[custIdStr] = model;
                                }
                                else
                                {
                                    this.SystemSetPartModel.Add(custIdStr, model);
                                }

                            }

                            #endregion

                            #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 读取配置文件信息
        /// </summary>
        /// <returns></returns>
        private bool Load()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件 -Load()", "开始");

            bool value = true;

            try
            {
                if (File.Exists(this._configFilePath))
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件-Load()", string.Format("找到文件:{0}", this._configFilePath));
                    using (FileStream stream = File.Open(this._configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        SystemSetConfigModel obj = SerializerHelper.XmlDeserializer<SystemSetConfigModel>(stream);

                        this.SystemSetModel = obj;
                        // Status becomes Configed before the connection string is built; if
                        // building it throws, the catch block below resets the status.
                        this.ConfigStatus = ConfigStatus.Configed;

                        //根据系统设置决定连接字符串
                        if (this.SystemSetModel.DataBase.LoginType == SystemSetDataBaseLoginType.WindowsUser)
                        {
                            // Windows login: the string carries only the server from ServiceName
                            // and the database from DataBaseName, with integrated security.
                            SystemCacheHelper.Current.ConnectionString = string.Format("Data Source={0};Integrated Security=True; Initial Catalog={1}", this.SystemSetModel.DataBase.ServiceName, this.SystemSetModel.DataBase.DataBaseName);
                        }
                        else if (this.SystemSetModel.DataBase.LoginType == SystemSetDataBaseLoginType.SqlServerUser)
                        {
                            // SQL Server login: the stored LoginPass is decrypted with
                            // SystemCacheHelper.Current.LoginPassKey before it goes into the
                            // string. For any other LoginType the existing ConnectionString is
                            // left unchanged.
                            SystemCacheHelper.Current.ConnectionString = string.Format("Data Source={0};User ID={1};Password={2}; Initial Catalog={3}", this.SystemSetModel.DataBase.ServiceName, this.SystemSetModel.DataBase.LoginName, DEncrypt.Decrypt(this.SystemSetModel.DataBase.LoginPass, SystemCacheHelper.Current.LoginPassKey), this.SystemSetModel.DataBase.DataBaseName);
                        }
                    }

                    #region 加载配置分片文件
                    // Part loading has its own try, so a bad part file makes the result false but
                    // keeps the main model and the Configed status already set.
                    try
                    {
                        this.LoadPart();
                    }
                    catch (Exception partExc)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, @"系统设置配置文件-LoadPart()异常", partExc);
                        value = false;
                    }
                    #endregion
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件-Load()", string.Format("没有找到文件:{0}", this._configFilePath));

                    // No file yields an empty model rather than null, and the status records that
                    // no configuration file exists.
                    this.SystemSetModel = new SystemSetConfigModel();
                    this.ConfigStatus = ConfigStatus.NotConfigNotExistsSet;//表示当前未配置且不存在配置文件
                }

                LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件-Load()", "结束");

            }
            catch (Exception exc)
            {
                // Any main file read or parse failure leaves a fresh empty model and the unconfigured
                // status, so callers never get a null SystemSetModel from Load.
                LogWriter.Current.WriteEx(AllowLogType.Error, @"系统设置配置文件-Load()异常", exc);
                value = false;
                this.SystemSetModel = new SystemSetConfigModel();
                this.ConfigStatus = ConfigStatus.NotConfigNotExistsSet;//表示当前未配置且不存在配置文件
            }

            return value;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        public bool Flush()
        {
            // Becomes true only after all bytes are written; any exception is logged and leaves it
            // false.
            bool value = false;

            try
            {
                //设置头部信息
                this.SetHeader();

                //检查文件目录
                int dirIndex = this._configFilePath.LastIndexOf(@"\");
                // For "...\Config\SystemSetConfig.xml" this yields "...\Config", which is created
                // if missing so the stream can be opened.
                string dirPath = this._configFilePath.Substring(0, dirIndex);

                //检查配置目录是否存在
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                #region 序列化配置

                // FileMode.Create truncates an existing file, so the old contents are replaced,
                // not merged.
                using (FileStream stream = new FileStream(this._configFilePath, FileMode.Create, FileAccess.Write))
                {
                    // The serialized XML stream is read fully into bytes and then written in one
                    // call; the header set above is part of this output.
                    Byte[] serByte = StreamIOHelper.ReadStreamBytes(SerializerHelper.XmlSerialize<SystemSetConfigModel>(this.SystemSetModel), true);
                    stream.Write(serByte, 0, serByte.Length);

                    LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件-Flush()", string.Format("开始:写入文件:{0}", this._configFilePath));
                }

                #endregion

                value = true;

                LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置配置文件-Flush()", "结束");
            }
            catch (Exception exc)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, @"系统设置配置文件-Flush()异常", exc);
            }

            return value;
        }

        /// <summary>
        /// 移除配置文件
        /// </summary>
        /// <returns></returns>
        public bool DeleteConfigFile()
        {
            bool value = true;

            try
            {
                #region 检查移除配置文件原因
                try
                {
                    // The caller's stack trace is logged so each deletion can be traced to the
                    // code that asked for it. A failure while logging is ignored so it cannot stop
                    // the deletion.
                    System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                    LogWriter.Current.WriteText(AllowLogType.Debug, @"移除文件DeleteConfigFile检测Mac", string.Format("文件路径:{0},{1}", this._configFilePath, st.ToString()));
                }
                catch
                {
                    //写失败忽略
                }
                #endregion


                // File.Delete does not throw when the file is absent; other failures are caught
                // and logged below.
                File.Delete(this._configFilePath);

            }
            catch (Exception exc)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, @"系统设置配置文件-DeleteConfigFile()异常", exc);
            }
            return value;
        }

        /// <summary>
        /// 保存配置文件（分库使用）
        /// </summary>
        /// <returns></returns>
        public bool Flush(int custId)
        {
            // Same steps as Flush, but the target is a part file named after custId: 7 gives
            // Config\7_SystemSetConfig.xml, which LoadPart later reads back under the key "7".
            bool value = false;

            try
            {
                //设置头部信息
                this.SetHeader();

                //检查文件目录
                int dirIndex = this._configFilePath.LastIndexOf(@"\");
                string dirPath = this._configFilePath.Substring(0, dirIndex);

                //检查配置目录是否存在
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                #region 序列化配置
                //写配置文件
                string custPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Config\\{0}{1}", custId, this._partFileName));
                // File.Create overwrites an existing part file. The content is the current
                // SystemSetModel with the header set above.
                using (FileStream stream = File.Create(custPath))
                {
                    Byte[] serByte = StreamIOHelper.ReadStreamBytes(SerializerHelper.XmlSerialize<SystemSetConfigModel>(this.SystemSetModel), true);
                    stream.Write(serByte, 0, serByte.Length);
                    LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置分库配置文件-Flush(custId)", string.Format("开始:写入文件:{0}", custPath));
                }

                value = true;
                LogWriter.Current.WriteText(AllowLogType.Debug, @"系统设置分库配置文件-Flush(custId)", "结束");

                #endregion
            }
            catch (Exception exc)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, @"系统设置分库配置文件-Flush(custId)异常", exc);
            }

            return value;
        }

        /// <summary>
        /// 移除配置文件（分库使用）
        /// </summary>
        /// <returns></returns>
        public bool Remove(int custId)
        {
            // True only when the part file existed and was deleted; a missing file or any
            // exception returns false.
            bool value = false;

            try
            {
                //设置头部信息
                this.SetHeader();

                //检查文件目录
                int dirIndex = this._configFilePath.LastIndexOf(@"\");
                string dirPath = this._configFilePath.Substring(0, dirIndex);

                //检查配置目录是否存在
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // Built the same way as in Flush(custId), so the same custId targets the file that
                // call wrote. Entries already loaded into ConfigPartStatus and SystemSetPartModel
                // are not removed here.
                string custPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Config\\{0}{1}", custId, this._partFileName));

                if (File.Exists(custPath))
                {
                    File.Delete(custPath);
                    value = true;
                }

                return value;
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// 还原配置文件目录(暂留功能)
        /// </summary>
        public void DelectDir()
        {
            try
            {
                // Clears the Config folder. Every subfolder is removed recursively, and every file
                // is deleted except those whose full path ends with "Rolled.xml". This includes
                // the main file and all part files.
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
                FileSystemInfo[] finfo = dir.GetFileSystemInfos();

                foreach (FileSystemInfo fsinfo in finfo)
                {
                    if (fsinfo is DirectoryInfo)     //判断是否文件夹   
                    {
                        DirectoryInfo subdir = new DirectoryInfo(fsinfo.FullName);
                        subdir.Delete(true);          //删除子目录和文件   
                    }
                    else
                    {
                        //排除rolled配置文件
                        if (!fsinfo.FullName.EndsWith("Rolled.xml"))
                        {
                            File.Delete(fsinfo.FullName);      //删除指定文件   
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any failure, such as a missing Config folder, passes to the caller; files
                // already deleted stay deleted.
                throw;
            }
        }

        /// <summary>
        /// 检查配置文件是否存在
        /// </summary>
        /// <returns></returns>
        public bool IsExistsConfig()
        {
            // Checks only the main file on disk, independent of ConfigStatus, which reflects the
            // last Load.
            return File.Exists(this._configFilePath);
        }
        #endregion

        #region 属性

        /// <summary>
        /// 配置状态
        /// </summary>
        public ConfigStatus ConfigStatus
        {
            get { return this._configStatus; }
            set { this._configStatus = value; }
        }

        /// <summary>
        /// 配置分片状态
        /// </summary>
        public Dictionary<string, ConfigStatus> ConfigPartStatus
        {
            // Keyed by the file-name prefix of each part file; LoadPart sets Configed for every
            // part file it finds.
            get;
            set;
        }


        /// <summary>
        /// 配置分片Model内容
        /// </summary>
        public Dictionary<string, SystemSetConfigModel> SystemSetPartModel
        {
            // Same keys as ConfigPartStatus, holding the model deserialized from each part file.
            get;
            set;
        }

        /// <summary>
        /// 初始化单题库脚本是否已处理完成
        /// </summary>
        public bool IsInitScriptFinish
        {
            // Plain flag with no logic; it starts false, and nothing in this class sets it.
            get ;
            set;
        }

        /// <summary>
        /// 初始化多题库脚本是否已经处理完成
        /// </summary>
        public Dictionary<string, bool> IsInitScriptPartFinish
        {
            // Created empty by the constructor and not filled anywhere in this class.
            get;
            set;
        }
        #endregion
    }
}
