/*
 * Its single method passes the work as one Action and returns nothing to the caller.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    /// <summary>
    /// 等待圈：显示等待状态并在后台执行action，执行完后隐藏
    /// </summary>
    public interface IWaitCircle
    {
        void BeginExecute(Action action);
    }
}
