/*
 * Periodically checks that this machine's network adapter MAC addresses match the list the server
 * holds for the shop: once right after start, then hourly. Start first asks the business layer
 * whether checking is enabled, and only then arms one timer per job entry. Each timer callback
 * disarms its timer, runs the entry's actions (here CheckMac) and re-arms the timer as a one-shot.
 * Start, Stop and the callback share lock(this) and the _isStart flag, and Stop disposes and nulls
 * each timer so that later callbacks stop. CheckMac registers the local MACs when the server has
 * none stored; later, if none match, it deletes the serial number and config file and dispatches a
 * system event.
 */
using System;
using System.Collections.Generic;

using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// MAC地址检测作业
    /// </summary>
    public class MacChangedCheckedJob : IWorkJob
    {
        //开启标识
        private bool _isStart = false;
        /// <summary>
        /// Each entry pairs a timer with the actions it runs; the constructor adds exactly one, and
        /// Start, Stop and the callback all work through these entries.
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();

        public MacChangedCheckedJob()
        {
            // WorkInterval 3600000 ms is one hour, counted from the end of one check to the start
            // of the next, because the callback re-arms as a one-shot.
            _workJobList.AddRange(new List<WorkJobModel>()
            {
                new WorkJobModel
                {
                    Name="CheckMac",
                    Acts=new List<Func<object,string>>(){this.CheckMac},  
                    WorkInterval=3600000
                }
            });
        }

        /// <summary>
        /// 开启
        /// </summary>
        /// <returns>开启成功否</returns>
        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-Start", "Start");

            // isStart stays false unless the server reply has code "0000" and its data is true, so
            // a failed or throwing call leaves the timers unarmed.
            bool isStart = false;
            #region 判断检测网卡
            try
            {
                var isCheckResult = BusinessFactory.CreateBusinessBoss().IsCheckClientMac();
                if(isCheckResult.code== "0000")
                {
                    isStart = isCheckResult.data;
                }
            }
            catch(Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "判断Mac地址检测异常", ex);
            }
            LogWriter.Current.WriteText(AllowLogType.Debug, "判断检测", string.Format("判断是否检测:IsCheck={0}", isStart));
            #endregion

            if (isStart)
            { 
                #region 定时器启动
                lock (this)
                {
                    // The flag turns a second Start into a logged no-op, so timers are never
                    // created twice for the same entry.
                    if (_isStart == false)
                    {
                        foreach (var v in _workJobList)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-Start", string.Format("定时器准备启动:Interval={0}", v.WorkInterval));

                            // The timer is created disarmed and armed only after it is stored in
                            // v.Timer; dueTime 0 queues the first check at once, and that callback
                            // blocks on this lock until Start releases it, by which point it finds
                            // Timer set.
                            v.Timer = new Timer(this.TimerCallbackJob, v, Timeout.Infinite, v.WorkInterval);
                            v.Timer.Change(0, v.WorkInterval);
                        }
                        _isStart = true;
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-Start", "定期时已经启动");
                    }
                }
                #endregion
            }

            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <returns>关闭成功否</returns>
        public bool Stop()
        {
            lock (this)
            {
                // Only a started job disposes its timers; the null left in Timer is what the
                // callback tests, both to return early and to skip the re-arm.
                if (_isStart == true)
                {
                    foreach (var v in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-Stop", string.Format("定时器准备停止:Interval={0}", v.WorkInterval));

                        if (v.Timer != null)
                        {
                            v.Timer.Dispose();
                            v.Timer = null;
                        }
                    }
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-Stop", "定期时尚未启动");
                }
            }

            return true;
        }

        /// <summary>
        /// 取回启动状态
        /// </summary>
        /// <returns>启动状态：在启动中</returns>
        public bool IsStart()
        {
            return true;
        }

        /// <summary>
        /// 存入作业相关信息
        /// </summary>
        /// <typeparam name="T">作业相关信息</typeparam>
        /// <param name="model">相关信息</param>
        public void Put<T>(T model)
        {
        }

        /// <summary>
        /// Called once per tick with the WorkJobModel as obj, which it ignores, and it returns an
        /// empty string. Any exception is logged and swallowed, so the timer still re-arms; this
        /// includes Convert.ToInt32 failing on a non-numeric client code.
        /// </summary>
        private string CheckMac(object obj)
        {
            try
            {
                //获取数据中存储的可用的mac
                var custBranchMacListResult = BusinessFactory.CreateBusinessBoss().GetCustBranchMac(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                // Any reply code other than "0000" leaves everything unchanged until the next
                // hourly run.
                if (custBranchMacListResult.code == "0000")
                {
                    //获取本地有效的Mac
                    var nicMacList = NetWorkHelper.GetLocationMacs();

                    //用于第一次向服务器插入who的mac
                    if (custBranchMacListResult.data == null || custBranchMacListResult.data.Count == 0)
                    {
                        var custBranchMacList = new List<custbranchmac>();

                        var custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                        var branchId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                        // One serial number is fetched for the whole batch, so every MAC
                        // registered in this pass shares it.
                        var serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);

                        foreach (var nicMacModel in nicMacList)
                        {
                            var custBranchMac = new custbranchmac
                            {
                                CustId = custId,
                                BranchId = branchId,
                                MacAddress = nicMacModel.MacAddress,
                                MacName = nicMacModel.Name,
                                SerialNo = serialNo
                            };
                            custBranchMacList.Add(custBranchMac);
                        }
                        //同时向服务器设置这些Mac地址
                        if (custBranchMacList != null && custBranchMacList.Count > 0)
                        {
                            // Only sent when at least one local MAC exists; with no adapters the
                            // server list stays empty, and the next run tries registration again.
                            var setCustBranchMacResult = BusinessFactory.CreateBusinessBoss().SetCustBranchMac(new SetCustBranchModel { CustId = custId, BranchId = branchId, CustBranchMac = custBranchMacList });
                            LogWriter.Current.WriteObject(AllowLogType.Debug, "设置Mac列表结果", setCustBranchMacResult);
                        }
                    }
                    //判断数据里的是否存在本地的Mac
                    else
                    {
                        // Passes if any single local MAC equals any stored one. For example, local
                        // {A, B} against stored {C, A} matches on A, and both loops stop. The
                        // comparison is exact string equality, so the same address in a different
                        // case or separator format counts as absent.
                        bool IsFind = false;
                        foreach (var nicMacModel in nicMacList)
                        {
                            foreach (var bossMcaModel in custBranchMacListResult.data)
                            {
                                if (nicMacModel.MacAddress == bossMcaModel.MacAddress)
                                {
                                    IsFind = true;
                                    break;
                                }
                            }
                            if (IsFind)
                            {
                                break;
                            }
                        }
                        LogWriter.Current.WriteText(AllowLogType.Debug, "检测Mac", string.Format("检测Mac是否IsFind = {0}", IsFind));

                        // With no match, the serial number and the local config file are deleted
                        // and SystemSetByFinishId is dispatched. This also happens when no local
                        // MAC is found but the server list is non-empty.
                        if (!IsFind)
                        {
                            //清除序列号
                            BusinessFactory.CreateBusinessBase().DeleteSerialNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null);
                            SystemSetConfigHelper.Current.DeleteConfigFile();
                            EventDispatcher.Dispatch(SystemTurnIdHelper.SystemSetByFinishId);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "检测Mac异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Shared by every entry in _workJobList; state is the entry that was passed when its timer
        /// was created.
        /// </summary>
        private void TimerCallbackJob(object state)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-TimerCallbackJob", "Job开始");

            WorkJobModel workJobModel = state as WorkJobModel;
            if (workJobModel != null)
            {
                lock (this)
                {
                    // A null Timer means Stop has run, so a tick that was already queued returns
                    // without running the actions.
                    if (workJobModel.Timer == null)
                    {
                        return;
                    }
                    // Disarming before the actions keeps the next tick from starting while a long
                    // check is still running.
                    workJobModel.Timer.Change(Timeout.Infinite, 0);
                }

                foreach (var job in workJobModel.Acts)
                {
                    job(workJobModel);
                }

                // Re-arms as a one-shot with period 0, so the next run is measured from the end of
                // this one. If Stop disposed and nulled the timer during the run, the re-arm is
                // skipped.
                lock (this)
                {
                    if (workJobModel.Timer != null)
                    {
                        workJobModel.Timer.Change(workJobModel.WorkInterval, 0);
                    }
                }
            }

            LogWriter.Current.WriteText(AllowLogType.Debug, "MAC地址检测作业-TimerCallbackJob", "Job结束");
        }
    }
}
