/*
 * Holds the installed SQL script version as a singleton that is created on first use and can be
 * replaced. The first read of Current builds the instance and calls Load, which deserializes
 * SQL\Version.xml from the application base directory into CurrentVersion. If reading fails, the
 * version code falls back to the one VersionHelper reports, or to "1.0.0" when that is null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Update.UpdateSql
{
    public class SqlVersionLoader
    {
        #region 单例获取 1.0.1
        private static SqlVersionLoader _instance = null;
        private static readonly object _objLock = new object();
        public SqlVersion CurrentVersion { get; set; }
        /// <summary>
        /// Setting Current to null makes the next read build a new instance and load the file
        /// again; AbsUpdate does this before each server check.
        /// </summary>
        public static SqlVersionLoader Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        _instance = new SqlVersionLoader();
                        _instance.Load();
                    }
                }
                return _instance;
            }
            set { _instance = value; }
        }
        #endregion

        public void Load()
        {
            try
            {
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing.
                using (FileStream fs = File.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"SQL\\Version.xml"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    CurrentVersion = SerializerHelper.XmlDeserializer<SqlVersion>(fs);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "基础配置加载异常!", ex);
                // Even when reading fails, CurrentVersion is left non-null, so callers can read
                // VersionCode without a null check.
                CurrentVersion = new SqlVersion();
                LogWriter.Current.WriteText(AllowLogType.Debug, "GetSqlVersion-Start", ex.Message + "," + ex.StackTrace);
                CheckModel vertionInfo = VersionHelper.Current.GetVersion();
                CurrentVersion.VersionCode = vertionInfo.VersionCode ?? "1.0.0";
            }
        }
    }

    public class SqlVersion
    {
        [XmlElement("VersionCode", typeof(string))]
        public string VersionCode { get; set; }
    }
}
