/*
 * Holds lists of strings in a static dictionary keyed by string, shared by the whole process under
 * one lock. Get reads an entry, Add inserts one and logs its count, and Remove drops one. Add and
 * Remove log exceptions and swallow them instead of throwing.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class DwtRunErpProcedureCommonFuncParamCache
    {
        private static Dictionary<string, List<string>> List = new Dictionary<string, List<string>>();

        private static object _objLock = new object();

        /// <summary>
        /// 获取值
        /// </summary>        
        /// <returns></returns>
        public static List<string> Get(string key)
        {
            // This read takes the lock and searches every entry in turn. It returns null for an
            // unknown key.
            lock (_objLock)
            {
                return List.FirstOrDefault(x => x.Key == key).Value;
            }
        }

        /// <summary>
        /// Add内存缓存
        /// </summary>
        /// <param name="val"></param>
        public static void Add(string key, List<string> val)
        {
            // A null list is stored as an empty one, so Get returns null only for keys that are
            // absent.
            if (val == null)
            {
                val = new List<string>();
            }
            lock (_objLock)
            {
                try
                {
                    // Dictionary.Add throws on a duplicate or null key. The catch below logs that,
                    // so an existing entry keeps its first value; call Remove before re-adding to
                    // replace it.
                    List.Add(key, val);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "过程入缓存", key + ":" + val.Count());
                }
                catch (Exception x)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "DwtRunErpProcedureCommonFuncParamCache", x);
                }
            }
        }

        /// <summary>
        /// 移除一个缓存
        /// </summary>
        /// <param name="key"></param>
        public static void Remove(string key)
        {
            lock (_objLock)
            {
                try
                {
                    // Removing a key that is absent just returns false, so the catch is reached
                    // only for a null key.
                    List.Remove(key);
                }
                catch (Exception x)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "DwtRunErpProcedureCommonFuncParamCache", x);
                }
            }
        }

    }
}
