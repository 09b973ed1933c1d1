using System;
using System.Collections.Concurrent;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 每个门店通道一个实例的缓存；T 有 (SysLogChannel) 构造函数时用它创建，否则用无参构造函数
    /// </summary>
    public static class ObjectFactoryHelper<T> where T : class
    {
        private static readonly ConcurrentDictionary<string, T> _instances = new ConcurrentDictionary<string, T>();

        public static T GetInstrance(SysLogChannel channel)
        {
            return _instances.GetOrAdd(Key(channel), k => Create(channel));
        }

        public static T TryGet(SysLogChannel channel)
        {
            T value;
            return _instances.TryGetValue(Key(channel), out value) ? value : null;
        }

        public static void Remove(SysLogChannel channel)
        {
            T value;
            _instances.TryRemove(Key(channel), out value);
        }

        private static string Key(SysLogChannel channel)
        {
            return channel?.Channel ?? string.Empty;
        }

        private static T Create(SysLogChannel channel)
        {
            var ctor = typeof(T).GetConstructor(new[] { typeof(SysLogChannel) });
            if (ctor != null)
            {
                return (T)ctor.Invoke(new object[] { channel });
            }
            return (T)Activator.CreateInstance(typeof(T));
        }
    }
}
