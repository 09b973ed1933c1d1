/*
 * Holds process-wide runtime settings in one lazily created instance: connection string, upload
 * batch size, SQL timeout and login key. Two values can be overridden from appSettings when the
 * instance is first created; everything else is set by callers through the properties.
 */
using System;
using System.Configuration;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class SystemCacheHelper
    {
        private string _connectionString;
        private int _uploadSize = 100;
        private int _dataUploadSqlTimeOut = 300;
        public int DataUploadSqlTimeOut = 300;
        private string _loginPassKey = "<LOGIN_PASS_KEY>";//登录密钥
        private static volatile SystemCacheHelper _instance = null;
        private static object _objLock = new object();


        private SystemCacheHelper()
        {
            Int32 temp = -1;
            try
            {
                // A missing key gives null, and TryParse then fails, so UploadSize keeps 100. For
                // example, "abc" keeps 100 and "250" gives 250.
                if (Int32.TryParse(ConfigurationManager.AppSettings["UploadSize"], out temp))
                {
                    _uploadSize = temp;
                }

                // The parsed value goes to both timeout fields. Without a valid setting, both stay
                // at 300.
                if (Int32.TryParse(ConfigurationManager.AppSettings["DataUploadSqlTimeOut"], out temp))
                {
                    _dataUploadSqlTimeOut = temp;
                    DataUploadSqlTimeOut = temp;
                }
            }
            catch
            { }
        }

        public static SystemCacheHelper Current
        { 
            get
            {               
                // _instance is volatile, so a thread that skips the lock still sees a fully built
                // instance.
                if (_instance==null)
                {
                    lock (_objLock)
                    {
                        if (_instance==null)
                        {
                            _instance = new SystemCacheHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // Null until a caller assigns it; nothing here reads it from configuration.
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        /// <summary>
        /// 数据上传条数
        /// </summary>
        public int UploadSize
        {
            get { return _uploadSize; }
            set { _uploadSize = value; }
        }

        /// <summary>
        /// 登录密钥
        /// </summary>
        public string LoginPassKey
        {
            get
            {
                return _loginPassKey;
            }
            set
            {
                _loginPassKey = value;
            }
        }
       
    }
}
