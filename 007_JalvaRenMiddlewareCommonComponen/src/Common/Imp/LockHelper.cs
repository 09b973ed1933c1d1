/*
 * Hands out one LockObj per string key from a process-wide dictionary, so callers can lock on it
 * to run work for the same key one at a time.
 */
using System;
using System.Collections.Concurrent;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 按键(如单号)取锁对象；ExpireDate供调用方记录“在此之前不得重复提交”
    /// </summary>
    public class LockObj
    {
        public DateTime? ExpireDate { get; set; }
    }

    /// <summary>
    /// 同一个键总是得到同一个LockObj，可用于lock/Monitor按单号串行
    /// </summary>
    public class LockHelper
    {
        private static readonly ConcurrentDictionary<string, LockObj> _locks = new ConcurrentDictionary<string, LockObj>();

        public static LockObj GetLock(string key)
        {
            // Null and "" share one lock object. Entries are never removed, so each distinct key
            // keeps its LockObj for the life of the process. GetOrAdd returns the stored instance
            // even when two threads race to add it.
            return _locks.GetOrAdd(key ?? string.Empty, k => new LockObj());
        }
    }
}
