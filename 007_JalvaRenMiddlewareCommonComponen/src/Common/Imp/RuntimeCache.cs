/*
 * Stores values in one shared instance, each paired with an absolute expiry time taken from the
 * local clock. Expired entries are removed only when Get reads them; nothing cleans them up in the
 * background.
 */
using System;
using System.Collections.Concurrent;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 进程内缓存：每项有绝对过期时间(毫秒)，过期后取不到
    /// </summary>
    public class RuntimeCache
    {
        private static readonly RuntimeCache _instance = new RuntimeCache();

        private readonly ConcurrentDictionary<string, Tuple<object, DateTime>> _items = new ConcurrentDictionary<string, Tuple<object, DateTime>>();

        private RuntimeCache()
        {
        }

        public static RuntimeCache Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 保存value，expireMilliseconds毫秒后过期；同键覆盖
        /// </summary>
        public void Set<T>(string key, T value, int expireMilliseconds)
        {
            // Expiry counts from now, so 5000 gives five seconds; zero or a negative value makes
            // the entry expired for any later Get. A null key throws.
            _items[key] = Tuple.Create((object)value, DateTime.Now.AddMilliseconds(expireMilliseconds));
        }

        /// <summary>
        /// 取未过期且类型为T的值，否则返回default(T)
        /// </summary>
        public T Get<T>(string key)
        {
            Tuple<object, DateTime> item;
            if (key != null && _items.TryGetValue(key, out item))
            {
                // The entry is returned only if its expiry is strictly later than now.
                if (item.Item2 > DateTime.Now)
                {
                    // A value of another type, or a stored null, gives default(T) while the entry
                    // stays cached.
                    if (item.Item1 is T)
                    {
                        return (T)item.Item1;
                    }
                }
                else
                {
                    // Expired entries are dropped here, when they are read.
                    _items.TryRemove(key, out item);
                }
            }
            return default(T);
        }
    }
}
