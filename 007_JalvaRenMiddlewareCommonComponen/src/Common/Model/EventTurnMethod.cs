/*
 * Wraps a delegate so it can be fired under a dispatch id with loosely matched arguments,
 * optionally marshalled onto the thread that built the wrapper. It also pairs each id with a list
 * of such wrappers. Invoke fits the supplied or default arguments to the delegate's parameter
 * count. It then runs the delegate directly, or sends it synchronously to the captured context and
 * rethrows any exception on the caller's side. Run passes the delegate's return value to the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace JalvaRen.Middleware.Common.Component.Common.Model
{
    /// <summary>
    /// 联动事件触发时要调用的方法。
    /// method为要调用的委托；defaultArgs为派发时没有给参数时使用的参数；
    /// isUiThread为true时在创建本对象的线程的同步上下文(界面线程)上同步调用；
    /// callBack在method调用后以其返回值调用；tag为调用方附带的数据。
    /// </summary>
    public class EventTurnMethod
    {
        private readonly SynchronizationContext _context;

        public EventTurnMethod(Delegate method, object[] defaultArgs = null, bool isUiThread = false, Action<object> callBack = null, object tag = null)
        {
            Method = method;
            DefaultArgs = defaultArgs;
            IsUiThread = isUiThread;
            CallBack = callBack;
            Tag = tag;
            // The context is captured only here, so an isUiThread instance must be constructed on
            // the UI thread. If no context is current at construction, calls run on whichever
            // thread invokes them.
            _context = isUiThread ? SynchronizationContext.Current : null;
        }

        public Delegate Method { get; private set; }

        public object[] DefaultArgs { get; private set; }

        public bool IsUiThread { get; private set; }

        public Action<object> CallBack { get; private set; }

        public object Tag { get; private set; }

        /// <summary>
        /// 调用方法：参数个数与方法不符时，多的截掉、少的补null
        /// </summary>
        public void Invoke(object[] args)
        {
            if (Method == null)
            {
                return;
            }
            // A null or empty args array falls back to DefaultArgs, so a caller cannot force an
            // empty call when defaults exist.
            object[] callArgs = (args == null || args.Length == 0) ? DefaultArgs : args;
            int count = Method.Method.GetParameters().Length;
            object[] realArgs = new object[count];
            // For example, a method with 2 parameters given [a,b,c] receives [a,b], and given [a]
            // it receives [a,null].
            for (int i = 0; i < count && callArgs != null && i < callArgs.Length; i++)
            {
                realArgs[i] = callArgs[i];
            }
            if (_context != null && _context != SynchronizationContext.Current)
            {
                Exception error = null;
                _context.Send(state =>
                {
                    try
                    {
                        Run(realArgs);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }, null);
                // The exception is caught inside the posted delegate and thrown again here so that
                // it reaches the caller of Invoke.
                if (error != null)
                {
                    throw error;
                }
            }
            else
            {
                Run(realArgs);
            }
        }

        private void Run(object[] realArgs)
        {
            // DynamicInvoke wraps any exception thrown by the method in a
            // TargetInvocationException.
            object result = Method.DynamicInvoke(realArgs);
            if (CallBack != null)
            {
                CallBack(result);
            }
        }
    }

    /// <summary>
    /// 联动ID与其对应的方法列表
    /// </summary>
    public class EventDispatchItem
    {
        public EventDispatchItem(string turnId, List<EventTurnMethod> methods)
        {
            TurnId = turnId;
            // A null list becomes an empty one, so Methods can be iterated without a null check.
            Methods = methods ?? new List<EventTurnMethod>();
        }

        public string TurnId { get; private set; }

        public List<EventTurnMethod> Methods { get; private set; }
    }
}
