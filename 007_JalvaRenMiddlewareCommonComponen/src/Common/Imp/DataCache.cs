/*
 * Keeps objects in one process-wide, thread-safe dictionary keyed by string; entries stay until
 * Remove is called, with no expiry or size limit.
 */
using System.Collections.Concurrent;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 进程内键值缓存(不过期，直到Remove)
    /// </summary>
    public class DataCache
    {
        private static readonly ConcurrentDictionary<string, object> _cache = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 取缓存，没有时返回null
        /// </summary>
        public static object GetCache(string key)
        {
            object value;
            // A null key returns null instead of throwing, the same result as a missing key.
            return key != null && _cache.TryGetValue(key, out value) ? value : null;
        }

        public static void SetCache(string key, object value)
        {
            // Overwrites any existing entry; a null key makes the dictionary throw
            // ArgumentNullException.
            _cache[key] = value;
        }

        public static void Remove(string key)
        {
            object value;
            _cache.TryRemove(key, out value);
        }
    }
}
