/*
 * Reads appSettings entries from the application's configuration through ConfigurationManager,
 * falling back to a caller-supplied default when the key is absent or the read fails.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.Common.Imp 
{
    /// <summary>
    /// AppConfig 配置文件
    /// </summary>
    public class AppsetingImp
    {
          
        /// <summary>
        /// 调取配置文件中 整数配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
         public static int GetAppset(string key, int defaultVal)
        {
            // The default is kept when the key is missing or any exception occurs: "42" yields 42,
            // while "abc" or an out-of-range number makes Convert.ToInt32 throw and yields
            // defaultVal.
            int result = defaultVal;
            try
            {
                string setting = System.Configuration.ConfigurationManager.AppSettings[key];
                if (setting != null)
                {
                    result = Convert.ToInt32(setting);
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// 调取配置文件中 字符配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static string GetAppset(string key, string defaultVal)
        {
            string result = defaultVal;
            try
            {
                string setting = System.Configuration.ConfigurationManager.AppSettings[key];
                if (setting != null)
                {
                    // A present value is returned exactly as stored; only a missing key falls back
                    // to defaultVal.
                    result = setting;
                }
            }
            catch
            {

            }
            return result;

        }





    }
}
