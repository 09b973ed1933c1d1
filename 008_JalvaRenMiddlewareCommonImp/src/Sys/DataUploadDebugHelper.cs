/*
 * Gathers statistics for runs of a data upload job, per data type, and renders them as text. Each
 * run is a DataUploadItem opened by NewItemByFinish and kept in _itemList. The per-type methods
 * get or create a DataUploadChildItem in the current run. For calls, successes, errors and empty
 * results they also bump a running total in __goalItem, which spans every run of this instance and
 * survives Clear. NewItemByFinish must be called before any other recording method. Run data is
 * guarded by locking the instance and totals by a static lock; OuputMsg takes both in that same
 * order.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// One recorded upload batch. OuputMsg sums UploadSize over a type's batches and counts them.
    /// </summary>
    public class DataUpdataChildCallItem
    {
        public string Timestamp { get; set; }

        public int UploadSize { get; set; }
    }


    /// <summary>
    /// Counters for one data type within one run. Every per-type method creates it on first use, so
    /// no separate registration step exists.
    /// </summary>
    class DataUploadChildItem
    {
        public DataUploadChildItem()
        {
            CallCount = 0;
            SuccessCount = 0;
            CallItem = new List<DataUpdataChildCallItem>();
        }

        /// <summary>
        /// 调用次数
        /// </summary>
        public int CallCount { get; set; }

        /// <summary>
        /// 调用成功次数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        ///空数据统计
        /// </summary>
        public int EmptyCount { get; set; }

        public List<DataUpdataChildCallItem> CallItem { get; set; }

        /// <summary>
        /// 类型开始时间
        /// </summary>
        public DateTime? BeginDate { get; set; }

        /// <summary>
        /// 类型完成时间
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// 发生错误
        /// </summary>
        public bool IsError { get; set; }
    }

    /// <summary>
    /// One run of the job. BeginDateTime and EndDateTime stay null until SetBeginDate and
    /// SetEndDate; a null date prints as an empty field in OuputMsg.
    /// </summary>
    class DataUploadItem
    {
        public DataUploadItem()
        {
            BeginDateTime = null;
            EndDateTime = null;
            ChildItem = new Dictionary<DataTypeByDebug, DataUploadChildItem>();
        }


        public DateTime? BeginDateTime { get; set; }

        public DateTime? EndDateTime { get; set; }

        public Dictionary<DataTypeByDebug, DataUploadChildItem> ChildItem { get; set; }
    }

    /// <summary>
    /// Cumulative counters for one data type across all runs recorded by the owning helper.
    /// </summary>
    [Serializable]
    class DataUplaodGoalItem
    {
        public DataUplaodGoalItem()
        {
            CallCount = 0;
            SuccessCount = 0;
            ErrorCount = 0;
        }
        public int CallCount { get; set; }

        public int SuccessCount { get; set; }

        public int ErrorCount { get; set; }

        /// <summary>
        ///空数据统计
        /// </summary>
        public int EmptyCount { get; set; }
    }

    public class DataUploadDebugHelper
    {
        /// <summary>
        /// Static, so it is shared by every helper instance. It guards the total updates in
        /// AddGoalCall and AddGoalSuccess and the snapshot in OuputMsg.
        /// </summary>
        private static object __sObjLock = new object();
        private string _helpName;
        /// <summary>
        /// Pre-filled with a fixed set of types. Any DataTypeByDebug value not listed here makes
        /// AddCall, AddSuccess, SetDataError, AddDataEmpty and OuputMsg throw KeyNotFoundException.
        /// In AddCall and AddSuccess the run counters have already been updated when that happens.
        /// </summary>
        private Dictionary<DataTypeByDebug, DataUplaodGoalItem> __goalItem = new Dictionary<DataTypeByDebug, DataUplaodGoalItem>() 
        {
            {DataTypeByDebug.billpay,new DataUplaodGoalItem()},
            {DataTypeByDebug.billpay0,new DataUplaodGoalItem()},
            {DataTypeByDebug.foodbill,new DataUplaodGoalItem()},
            {DataTypeByDebug.foodbill0,new DataUplaodGoalItem()},
            {DataTypeByDebug.foodbills,new DataUplaodGoalItem()},
            {DataTypeByDebug.foodbills0,new DataUplaodGoalItem()},
            {DataTypeByDebug.foodstock,new DataUplaodGoalItem()},
            {DataTypeByDebug.inoutflow,new DataUplaodGoalItem()},
            {DataTypeByDebug.tableinfo,new DataUplaodGoalItem()},
            {DataTypeByDebug.vipinfo,new DataUplaodGoalItem()},
            {DataTypeByDebug.xddbill,new DataUplaodGoalItem()},
            {DataTypeByDebug.xddbill0,new DataUplaodGoalItem()},
            {DataTypeByDebug.vipreport,new DataUplaodGoalItem()},
            {DataTypeByDebug.businessReport,new DataUplaodGoalItem()},
            {DataTypeByDebug.businessReport0,new DataUplaodGoalItem()},
        };

        /// <summary>
        /// The name is used only as the WorkJob name in OuputMsg output and may be null.
        /// </summary>
        public DataUploadDebugHelper(string name = null)
        {
            _helpName = name;
        }

        /// <summary>
        /// CurItem is null until the first NewItemByFinish. Every per-run method dereferences it,
        /// so calling one earlier throws NullReferenceException.
        /// </summary>
        private DataUploadItem CurItem;
        private List<DataUploadItem> _itemList = new List<DataUploadItem>();
        /// <summary>
        /// 装载完成一个对象
        /// </summary>
        public void NewItemByFinish()
        {
            lock (this)
            {
                // The new item becomes the target of all later recording calls. Earlier runs stay
                // in _itemList with their final values.
                CurItem = new DataUploadItem();
                _itemList.Add(CurItem);
            }
        }

        /// <summary>
        /// 设置开始时间
        /// </summary>
        public void SetBeginDate()
        {
            lock (this)
            {
                // Uses local time, like every other timestamp this class records.
                CurItem.BeginDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 设置完成时间
        /// </summary>
        public void SetEndDate()
        {
            lock (this)
            {
                CurItem.EndDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 增加某个上传类型的调用
        /// </summary>
        /// <param name="dataType"></param>
        public void AddCall(DataTypeByDebug dataType)
        {
            lock (this)
            {
                // The same get-or-create step opens every per-type method, so any of them can be
                // the first call for a type within a run.
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                var curChild = CurItem.ChildItem[dataType];
                curChild.CallCount = curChild.CallCount + 1;


                // Taken while still holding the instance lock, so the lock order is this, then
                // __sObjLock, matching OuputMsg. For example, two AddCall(billpay) in run one and
                // one in run two give run CallCounts of 2 and 1 and a total CallCount of 3.
                AddGoalCall(dataType);
            }

        }

        /// <summary>
        /// 增加某个上传类型的成功数
        /// </summary>
        /// <param name="dataType"></param>
        public void AddSuccess(DataTypeByDebug dataType)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                var curChild = CurItem.ChildItem[dataType];
                curChild.SuccessCount = curChild.SuccessCount + 1;


                // The total success count rises together with the run count for the same type.
                AddGoalSuccess(dataType);
            }
        }


        /// <summary>
        /// 设置某个上传类型的开始时间
        /// </summary>
        /// <param name="dataType"></param>
        public void SetBeginDateByCurItem(DataTypeByDebug dataType)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                // Repeated calls overwrite the time, so the last call wins. The same holds for
                // SetEndDateByCurItem.
                CurItem.ChildItem[dataType].BeginDate = DateTime.Now;
            }
        }

        /// <summary>
        /// 设置某个上传类型的结束时间
        /// </summary>
        /// <param name="dataType"></param>
        public void SetEndDateByCurItem(DataTypeByDebug dataType)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                CurItem.ChildItem[dataType].EndDate = DateTime.Now;
            }
        }


        /// <summary>
        /// 设置某个上传类型的调用项
        /// </summary>
        /// <param name="dataType"></param>
        public void AddDataUpdate(DataTypeByDebug dataType, string timestamp, int uploadSize)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                // Entries are appended, never merged, so equal timestamps produce separate
                // entries.
                CurItem.ChildItem[dataType].CallItem.Add(new DataUpdataChildCallItem() { Timestamp = timestamp, UploadSize = uploadSize });
            }
        }

        /// <summary>
        /// 错误数据统计
        /// </summary>
        /// <param name="dataType"></param>
        public void SetDataError(DataTypeByDebug dataType)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                // IsError is only a flag per run, so repeated calls leave it true. The total
                // ErrorCount below grows by one on each call.
                CurItem.ChildItem[dataType].IsError = true;
                var goal = __goalItem[dataType];
                goal.ErrorCount = goal.ErrorCount + 1;
            }
        }

        /// <summary>
        /// 空数据统计
        /// </summary>
        /// <param name="dataType"></param>
        public void AddDataEmpty(DataTypeByDebug dataType)
        {
            lock (this)
            {
                if (!CurItem.ChildItem.ContainsKey(dataType))
                {
                    CurItem.ChildItem.Add(dataType, new DataUploadChildItem());
                }
                var cur = CurItem.ChildItem[dataType];
                // The run and total empty counts rise together. OuputMsg prints the run figure as
                // CallEmpty and the total as GoalEmptyCount.
                cur.EmptyCount = cur.EmptyCount + 1;

                var goal = __goalItem[dataType];
                goal.EmptyCount = goal.EmptyCount + 1;
            }
        }

        /// <summary>
        /// 清除所有信息
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                // Only the run list is emptied. CurItem and the cumulative totals in __goalItem
                // are left unchanged.
                _itemList.Clear();
            }
        }

        private void AddGoalSuccess(DataTypeByDebug dataType)
        {
            lock (__sObjLock)
            {
                var goal = __goalItem[dataType];
                goal.SuccessCount = goal.SuccessCount + 1;
            }
        }

        private void AddGoalError(DataTypeByDebug dataType)
        {
            lock (__sObjLock)
            {
                var goal = __goalItem[dataType];
                goal.ErrorCount = goal.ErrorCount + 1;
            }
        }

        private void AddGoalCall(DataTypeByDebug dataType)
        {
            lock (__sObjLock)
            {
                var goal = __goalItem[dataType];
                goal.CallCount = goal.CallCount + 1;
            }
        }

        private void AddGoalEmpty(DataTypeByDebug dataType)
        {
            lock (__sObjLock)
            {
                var goal = __goalItem[dataType];
                goal.EmptyCount = goal.EmptyCount + 1;
            }
        }

        /// <summary>
        /// 输出运行时日志信息
        /// </summary>
        /// <returns></returns>
        public string OuputMsg()
        {
            StringBuilder sb = new StringBuilder();
            lock (this)
            {
                Dictionary<DataTypeByDebug, DataUplaodGoalItem> goalItem = null;
                lock (__sObjLock)
                {
                    // The totals are copied under the static lock, so the whole report uses one
                    // consistent set of numbers even if other threads keep counting.
                    goalItem = __goalItem.ToDictionary(n => n.Key, n => new DataUplaodGoalItem()
                    {
                        CallCount = n.Value.CallCount,
                        SuccessCount = n.Value.SuccessCount,
                        ErrorCount = n.Value.ErrorCount,
                        EmptyCount = n.Value.EmptyCount
                    });
                }
                if (_itemList != null)
                {
                    foreach (var item in _itemList)
                    {
                        sb.Append("\r\n");
                        sb.Append(string.Format("*******************************数据上传作业统计信息输出[BEGIN]*******************************\r\n"));
                        sb.Append(string.Format("WorkJob:Name:{0},BeginDateTime:{1},EndDateTime:{2}\r\n", _helpName, item.BeginDateTime, item.EndDateTime));
                        foreach (var key in item.ChildItem.Keys)
                        {
                            sb.Append("\r\n");
                            // UploadSizeSum and UploadTimes come from CallItem. For example,
                            // AddDataUpdate with sizes 100 and 50 prints UploadSizeSum:150 and
                            // UploadTimes:2.
                            sb.Append(string.Format("Key:{0},BeginDateTime:{1},EndDateTime:{2},CallCount:{3},CallSuccess:{4},CallEmpty:{5},UploadSizeSum:{6},UploadTimes:{7},IsError:{8}\r\n",
                                key, item.ChildItem[key].BeginDate,
                                item.ChildItem[key].EndDate,
                                item.ChildItem[key].CallCount,
                                item.ChildItem[key].SuccessCount,
                                item.ChildItem[key].EmptyCount,
                                item.ChildItem[key].CallItem.Sum(n => n.UploadSize),
                                item.ChildItem[key].CallItem.Count(),
                                item.ChildItem[key].IsError));
                            // Totals are cumulative, not per run, so a type that appears in
                            // several runs prints the same total line under each of them.
                            sb.Append(string.Format("Key:{0},GoalCallCount:{1},GoalSuccessCount:{2},GoalErrorCount:{3},GoalEmptyCount:{4}\r\n", key, goalItem[key].CallCount, goalItem[key].SuccessCount, goalItem[key].ErrorCount, goalItem[key].EmptyCount));
                            foreach (var cal in item.ChildItem[key].CallItem)
                            {
                                // One line per AddDataUpdate call, in the order the calls were
                                // made.
                                sb.Append(string.Format("Timestamp:{0},UploadSize:{1}\r\n", cal.Timestamp, cal.UploadSize));
                            }
                            sb.Append(string.Format(""));
                        }
                        sb.Append(string.Format("*******************************数据上传作业统计信息输出[END]*******************************\r\n"));
                        sb.Append(string.Format(""));
                        sb.Append(string.Format(""));
                    }
                }
            }
            return sb.ToString();
        }
    }
}
