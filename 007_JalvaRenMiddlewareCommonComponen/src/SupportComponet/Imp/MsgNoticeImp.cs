/*
 * Collects normal and error notices and delivers them in batches to MsgNoticeEvent subscribers
 * from a Windows Forms timer. AddNormalMsg and AddErrorMsg log each notice to the Notice log and
 * append it to a shared list, but only while a handler is attached. Every 500 ms, the tick passes
 * the pending list to the event and then empties it. Both the adders and the tick lock that list.
 * A Windows Forms timer raises Tick on the thread that created the singleton, and that thread
 * needs a running message loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    public class MsgNoticeImp
    {
        private static volatile MsgNoticeImp _instance = null;

        private static object _objLock = new object();
        private Timer _timer;

        /// <summary>
        /// Pending notices in arrival order; the list is also the lock object shared by the adders
        /// and the tick.
        /// </summary>
        private List<MsgNoticeModel> _modelList = new List<MsgNoticeModel>();

        private MsgNoticeImp()
        {
            _timer = new Timer();
            _timer.Interval = 500;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during delivery and restarted in finally, so a slow or throwing
            // handler never causes overlapping ticks and never stops later ticks.
            _timer.Stop();
            try
            {
                lock (_modelList)
                {
                    if (MsgNoticeEvent != null && _modelList.Count > 0)
                    {
                        // Handlers receive the live list, which is cleared right after they return or
                        // throw; a handler must copy it if it keeps it.
                        try
                        {
                            MsgNoticeEvent(_modelList);
                        }
                        finally
                        {
                            _modelList.Clear();
                        }
                    }
                }
            }
            finally
            {
                _timer.Start();
            }
        }

        public static MsgNoticeImp Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new MsgNoticeImp();
                        }
                    }
                }
                return _instance;
            }
        }

        #region CRUD操作事件
        public event MsgNoticeEvent MsgNoticeEvent;

        public void AddNormalMsg(string msg)
        {
            // A notice added while no handler is attached is neither logged nor kept.
            if (MsgNoticeEvent != null)
            {
                lock (_modelList)
                {
                    // The log write happens inside the lock, so the Notice log records notices in
                    // the same order as the list.
                    LogWriter.Current.WriteText(AllowLogType.Notice, "信息通知", string.Format("内容:{0}", msg));
                    _modelList.Add(new MsgNoticeModel { ReceiveTime = DateTime.Now, Content = msg, MsgType = MsgNoticeModel.MsgModelType.Normal });
                }
            }
        }

        public void AddErrorMsg(string msg)
        {
            if (MsgNoticeEvent != null)
            {
                lock (_modelList)
                {
                    LogWriter.Current.WriteText(AllowLogType.Notice, "信息通知", string.Format("内容:{0}", msg));
                    // Same as AddNormalMsg, except the stored notice is tagged as an Error.
                    _modelList.Add(new MsgNoticeModel { ReceiveTime = DateTime.Now, Content = msg, MsgType = MsgNoticeModel.MsgModelType.Error });
                }
            }
        }
        #endregion

        private void EndAddMsgAsyncCallback(IAsyncResult ar)
        {
            MsgNoticeEvent dele = ar.AsyncState as MsgNoticeEvent;
            if (dele != null)
            {
                try
                {
                    dele.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Debug, "消息通知异步事件回调", ex);
                }
            }
        }
    }
}
