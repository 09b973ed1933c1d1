/*
 * Buffers log entries in memory and writes them through LogWriterEx on a timer thread. Callers
 * append with AddLog under a lock on the instance. On each tick, Work takes the whole buffer
 * through ClearLog, writes each entry according to its concrete kind, and then rearms the timer.
 * The single lazily created instance owns the buffer and the timer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    public class LogMsgQueue
    {
        private static LogMsgQueue _instance = null;
        private static object _objLock = new object();

        /// <summary>
        /// Shared by AddLog callers and the timer thread, and touched only under lock(this).
        /// </summary>
        private LinkedList<LogItemEntity> _msgLinkedList;
        private Timer _timer;
        private int workInterval = 2000;

        private LogMsgQueue()
        {
            _msgLinkedList = new LinkedList<LogItemEntity>();
            // Created disarmed, then started with due time 0 so the first drain runs at once; the
            // period is overridden inside Work, so the interval only matters until the first tick.
            _timer = new Timer(Work, _timer, Timeout.Infinite, workInterval);
            _timer.Change(0, workInterval);
        }

        private void Work(object workObj)
        {
            // The timer is disarmed while entries are written and rearmed as a one-shot timer
            // afterwards, so ticks never overlap even when a write takes longer than workInterval.
            _timer.Change(Timeout.Infinite, 0);
            LogItemEntity[] itemArr = ClearLog();
            // An entry that matches none of the three kinds is dropped without being written.
            foreach (LogItemEntity itemEntity in itemArr)
            {
                if (itemEntity is ObjectLogItemEntity)
                {
                    // The ThreadId and DtNow stored in the entry are passed on, in place of this
                    // timer thread's values.
                    LogWriterEx.Current.WriteObject<object>(itemEntity.LogType, itemEntity.Title, (itemEntity as ObjectLogItemEntity).Obj, itemEntity.ThreadId, itemEntity.DtNow);
                }
                else if (itemEntity is ExceptLogItemEntity)
                {
                    LogWriterEx.Current.WriteEx(itemEntity.LogType, itemEntity.Title, (itemEntity as ExceptLogItemEntity).Except, itemEntity.ThreadId, itemEntity.DtNow);
                }
                else if (itemEntity is TextLogItemEntity)
                {
                    LogWriterEx.Current.WriteText(itemEntity.LogType, itemEntity.Title, (itemEntity as TextLogItemEntity).Msg, itemEntity.ThreadId, itemEntity.DtNow);
                }
            }
            _timer.Change(workInterval, 0);
        }

        public static LogMsgQueue Current
        {
            get
            {
                // The check is repeated inside the lock, so two threads that race on the first
                // access still create only one queue and one timer.
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LogMsgQueue();
                        }
                    }
                }
                return _instance;
            }
        }

        public void AddLog(LogItemEntity logItem)
        {
            lock (this)
            {
                _msgLinkedList.AddLast(logItem);
            }
        }

        private LogItemEntity[] ClearLog()
        {
            LogItemEntity[] msgArr = null;
            lock (this)
            {
                // Copying and clearing happen under the same lock, so an entry added during a
                // write waits for the next tick and is neither lost nor written twice.
                msgArr = _msgLinkedList.ToArray();
                _msgLinkedList.Clear();
            }
            return msgArr;
        }
    }
}
