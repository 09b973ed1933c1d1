/*
 * Keeps a process-wide table that maps a TurnId to an ordered list of EventTurnMethod entries and
 * invokes them on demand. RegistEvent appends entries, and UnRegistEvent drops every entry for one
 * ID. Dispatch copies the ID's list under the lock, then calls each entry outside the lock with
 * the same arguments. An exception from one entry is logged through LogWriter and does not stop
 * the rest.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher
{
    /// <summary>
    /// 全局联动事件派发：按联动ID登记方法，Dispatch时依登记顺序调用该ID的全部方法。
    /// 一个方法抛出的异常写入日志，不影响其余方法。
    /// </summary>
    public static class EventDispatcher
    {
        /// <summary>
        /// Every read and write goes through lock(_events).
        /// </summary>
        private static readonly Dictionary<string, List<EventTurnMethod>> _events = new Dictionary<string, List<EventTurnMethod>>();

        /// <summary>
        /// 登记：方法追加到各自联动ID的列表末尾
        /// </summary>
        public static void RegistEvent(List<EventDispatchItem> items)
        {
            if (items == null)
            {
                return;
            }
            lock (_events)
            {
                foreach (EventDispatchItem item in items)
                {
                    List<EventTurnMethod> list;
                    // A null TurnId makes the dictionary throw; registering the same method twice
                    // makes Dispatch call it twice.
                    if (!_events.TryGetValue(item.TurnId, out list))
                    {
                        list = new List<EventTurnMethod>();
                        _events.Add(item.TurnId, list);
                    }
                    list.AddRange(item.Methods);
                }
            }
        }

        /// <summary>
        /// 取消该联动ID的全部方法
        /// </summary>
        public static void UnRegistEvent(string turnId)
        {
            lock (_events)
            {
                // Removing an unknown ID does nothing.
                _events.Remove(turnId);
            }
        }

        /// <summary>
        /// 以args调用该联动ID登记的全部方法；没有登记时不做事
        /// </summary>
        public static void Dispatch(string turnId, params object[] args)
        {
            EventTurnMethod[] methods;
            lock (_events)
            {
                List<EventTurnMethod> list;
                if (turnId == null || !_events.TryGetValue(turnId, out list))
                {
                    return;
                }
                // Copying under the lock lets handlers register or unregister during Dispatch
                // without changing the list being iterated, and keeps the lock free while handlers
                // run.
                methods = list.ToArray();
            }
            foreach (EventTurnMethod method in methods)
            {
                try
                {
                    method.Invoke(args);
                }
                catch (Exception ex)
                {
                    // The error is logged with the turn ID in the message, and the loop goes on to
                    // the next method.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "联动事件" + turnId, ex);
                }
            }
        }
    }
}
