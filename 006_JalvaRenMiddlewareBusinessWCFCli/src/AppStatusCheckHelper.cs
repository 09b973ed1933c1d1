/*
 * Runs periodic health checks of the database, the web API and the WCF duplex login, and reports
 * each result to subscribers through static events. Start reads and clamps the intervals, starts
 * self-rescheduling timers for the database and web API checks, and loads the multi-line flags
 * from the server. It then starts duplex checks in one of three ways, chosen by the duplex
 * interval setting. Each timer callback stops its timer, runs its check and re-arms it as a
 * one-shot, so runs of the same check do not overlap. Results for the extra duplex lines are
 * written to WcfDuplexStatus by background tasks.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Business.PDA.Upload;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace JalvaRen.Middleware.Business.WCFClient
{
    public class AppStatusCheckHelper
    {
        /// <summary>
        /// Milliseconds, set by GetIntervalTime; the duplex value also selects the duplex mode in
        /// Start.
        /// </summary>
        private static int DbCheckStatusInterval, ServiceCheckStatusInterval, WcfDeplexCheckStatusInterval;

        private static Timer dbCheckTimer, wcfDepluxTimer, webApiTimer;

        /// <summary>
        /// Time of the last duplex check in the 6-second mode; null until that mode has run a
        /// check.
        /// </summary>
        private static DateTime? wcfDepluxTimerLastHeart = default(DateTime?);

        public static void Start()
        {
            // Must run first, because the timers below take their periods from the fields it sets.
            GetIntervalTime();

            // Created disarmed with Timeout.Infinite and started by Change afterwards, because the
            // callback calls Change on this field and the field is assigned only once the
            // constructor returns; a due time of 0 in the constructor could fire before that
            // assignment.
            dbCheckTimer = new System.Threading.Timer(DbCheckCallBack, dbCheckTimer, Timeout.Infinite, DbCheckStatusInterval);
            dbCheckTimer.Change(0, DbCheckStatusInterval);
            webApiTimer = new Timer(WepApiCheckCallBack, webApiTimer, Timeout.Infinite, ServiceCheckStatusInterval);
            webApiTimer.Change(0, ServiceCheckStatusInterval);

            // Runs before any duplex check is started, so isDwtMul and isBossMul are already set
            // when CheckWcfDeplux reads them.
            SetDwtOrBossWcfMulConfig();

            // The exact setting 1003444 selects a fixed 6-second timer and 1003445 a 10-second
            // loop; both are above the 10-second floor in GetIntervalTime. Any other value waits
            // for the dispatcher event and then uses the setting as the period.
            if (WcfDeplexCheckStatusInterval == 1003444)
            {
                // In both fixed modes, duplex checking starts only when GetWcfCheck returns true;
                // otherwise no duplex check runs.
                bool wcfCheck = NetworkCheckHelper.GetWcfCheck();
                if (wcfCheck)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "双工是否需要开启1003444", string.Format("wcfCheck:true,timer：{0}", 6 * 1000));
                    wcfDepluxTimer = new System.Threading.Timer(WcfDepluxCheckCallBack6, wcfDepluxTimer, Timeout.Infinite, 6 * 1000);
                    wcfDepluxTimer.Change(0, 6 * 1000);
                }
            }
            else if (WcfDeplexCheckStatusInterval == 1003445)
            {
                bool wcfCheck = NetworkCheckHelper.GetWcfCheck();
                if (wcfCheck)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "双工是否需要开启1003445", string.Format("wcfCheck:true,timer：{0}", 10 * 1000));
                    // An endless loop on a thread-pool thread started through the delegate's
                    // BeginInvoke, with no timer and nothing that stops it; each check is followed
                    // by a 10-second pause.
                    new Action(() =>
                    {
                        while (true)
                        {
                            CheckWcfDeplux();
                            Thread.Sleep(10 * 1000);
                        }
                    }).BeginInvoke(null, null);
                }
            }
            else
            {
                // Defers the duplex timer: WcfCheckDuplexFinish runs when the dispatcher raises
                // SystemTurnIdHelper.WcfCheckDuplexFinish.
                var turnMethod = new Common.Component.Common.Model.EventTurnMethod(new Action(WcfCheckDuplexFinish), null, true, null, null);
                GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<Common.Component.Common.Model.EventDispatchItem>
                {
                    new Common.Component.Common.Model.EventDispatchItem(SystemTurnIdHelper.WcfCheckDuplexFinish, new List<Common.Component.Common.Model.EventTurnMethod> { turnMethod })
                });
            }
        }

        /// <summary>
        /// Reads the three intervals in milliseconds and raises any value below its floor. Example:
        /// the default 5000 for DbCheckStatusInterval is below 600000 (10 minutes), so it becomes
        /// 600000, and the DB and web API checks run at most every 10 minutes unless set higher. A
        /// duplex setting of 3000 becomes 10000.
        /// </summary>
        private static void GetIntervalTime()
        {
            DbCheckStatusInterval = AppsetingImp.GetAppset("DbCheckStatusInterval", 5 * 1000);
            if (DbCheckStatusInterval < 10 * 60 * 1000)
            {
                DbCheckStatusInterval = 10 * 60 * 1000;
            }

            ServiceCheckStatusInterval = AppsetingImp.GetAppset("ServiceCheckStatusInterval", 5 * 1000);
            if (ServiceCheckStatusInterval < 10 * 60 * 1000)
            {
                ServiceCheckStatusInterval = 10 * 60 * 1000;
            }

            WcfDeplexCheckStatusInterval = AppsetingImp.GetAppset("WcfDeplexCheckStatusInterval", 10 * 1000);
            if (WcfDeplexCheckStatusInterval < 10 * 1000)
            {
                WcfDeplexCheckStatusInterval = 10 * 1000;
            }
        }

        /// <summary>
        /// Dispatcher handler for the default mode; it starts the duplex timer with the configured
        /// period only when GetWcfCheck is true.
        /// </summary>
        private static void WcfCheckDuplexFinish()
        {
            bool wcfCheck = NetworkCheckHelper.GetWcfCheck();
            LogWriter.Current.WriteText(AllowLogType.Debug, "双工是否需要开启", string.Format("wcfCheck:{0},timer：{1}", wcfCheck, WcfDeplexCheckStatusInterval));
            if (wcfCheck)
            {
                wcfDepluxTimer = new System.Threading.Timer(WcfDepluxCheckCallBack, wcfDepluxTimer, Timeout.Infinite, WcfDeplexCheckStatusInterval);
                wcfDepluxTimer.Change(0, WcfDeplexCheckStatusInterval);
            }
        }


        /// <summary>
        /// Stops the timer (-1 is Timeout.Infinite) before the check and re-arms it as a one-shot
        /// with period 0. The next run therefore starts a full interval after this one ends,
        /// however long the login takes.
        /// </summary>
        private static void WcfDepluxCheckCallBack(object state)
        {
            wcfDepluxTimer.Change(-1, 0);
            CheckWcfDeplux();
            wcfDepluxTimer.Change(WcfDeplexCheckStatusInterval, 0);
        }

        private static void WcfDepluxCheckCallBack6(object state)
        {
            wcfDepluxTimer.Change(-1, 0);
            // On the first run, the null last time is replaced by a time 13 seconds ago, so the
            // check runs. Later runs compare the current time with the time the previous check
            // finished.
            if (DateTime.Now > (wcfDepluxTimerLastHeart ?? DateTime.Now.AddSeconds(-13)))
            {
                CheckWcfDeplux();
                wcfDepluxTimerLastHeart = DateTime.Now;
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "WcfDeplu 阻止心跳", "");
            }
            wcfDepluxTimer.Change(6 * 1000, 0);
        }

        /// <summary>
        /// Same stop, run, re-arm pattern; with the 10-minute floor, the next DB check starts at
        /// least 600000 ms after this one finishes.
        /// </summary>
        private static void DbCheckCallBack(object state)
        {
            dbCheckTimer.Change(-1, 0);
            CheckDb();
            dbCheckTimer.Change(DbCheckStatusInterval, 0);
        }

        private static void WepApiCheckCallBack(object state)
        {
            webApiTimer.Change(-1, 0);
            CheckWebApi();
            webApiTimer.Change(ServiceCheckStatusInterval, 0);
            // The upload starts as a separate task after the timer is re-armed, so its duration
            // does not delay the next web API check.
            Task.Factory.StartNew(() =>
            {
                MiddlewareVersionUpload.Instance.UploadSoftWareAuth();
            });
        }


        /// <summary>
        /// Only ever set to true, by SetDwtOrBossWcfMulConfig, and never reset; both stay false
        /// when the settings request fails.
        /// </summary>
        private static bool isDwtMul = false, isBossMul = false;
        // 首次未检查上传
        public static bool isFirstCheck = true;
        /// <summary>
        /// 查询系统配置,是否存在电脑台多开情况
        /// </summary>
        private static void SetDwtOrBossWcfMulConfig()
        {
            try
            {
                int clientCode = 0;
                string branchno = string.Empty;
                // Product code "15" identifies the branch by the serial number from
                // InsertUpdateSeriaNo and sends code 0. Every other product sends the client code
                // and an empty branchno.
                if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    //云上
                    branchno = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                }
                else {
                    clientCode = Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode);
                }

                var apiResult = Common.Component.Common.Imp.HttpHelper.PostHttp(RequestUrl._baseUrl + "/api/base/Manage/GetSysSettingList", JsonHelper.JsonConvertSerialize(new
                {
                    code = clientCode,
                    branchno = branchno,
                    varidstr = "DWTWcfMulModel,BossWcfMulModel"
                }));
                // Item1 is the success flag from PostHttp and Item2 the response body. A line type
                // is enabled only when its VarValue is exactly "1"; a missing entry or null data
                // leaves it off.
                if (apiResult.Item1)
                {
                    var fileResult = JsonHelper.JsonConvertDeserialize<Common.Component.Common.Model.WCFResult<List<Model.Data.YSManage.syssetting>>>(apiResult.Item2);
                    if (fileResult.data?.FirstOrDefault(x => x.VarId == "DWTWcfMulModel")?.VarValue == "1")
                    {
                        isDwtMul = true;
                    }
                    if (fileResult.data?.FirstOrDefault(x => x.VarId == "BossWcfMulModel")?.VarValue == "1")
                    {
                        isBossMul = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing SystemSetModel, is only logged and leaves both
                // multi-line flags false.
                LogWriter.Current.WriteText(AllowLogType.Error, "SetDwtOrBossWcfMulConfig", ex.Message);
            }

        }

        /// <summary>
        /// When a check runs from a timer, its handlers run on a thread-pool thread.
        /// </summary>
        public static event Action<bool> CheckDbEvent;
        public static event Action<bool> CheckWebApiEvent;
        public static event Action<bool, bool, bool, bool, bool, bool, bool> CheckWcfDuplexEvnet;

        private static void InvokeCheckDbEvent(bool status)
        {
            if (CheckDbEvent != null)
            {
                CheckDbEvent(status);
            }
        }
        private static void InvokeCheckWebApiEvent(bool status)
        {
            if (CheckWebApiEvent != null)
            {
                CheckWebApiEvent(status);
            }
        }

        /// <summary>
        /// 触发双工状态事件回调
        /// </summary>
        /// <param name="status"></param>
        private static void InvokeCheckWcfDepluxEvent(bool status, bool isDwtMul, bool isBossMul,
            bool statusDwt1, bool statusDwt2, bool statusBoss1, bool statusBoss2)
        {
            // A throwing handler is logged here instead of escaping into CheckWcfDeplux; the DB
            // and web API invokers have no such guard.
            try
            {
                if (CheckWcfDuplexEvnet != null)
                {
                    CheckWcfDuplexEvnet(status, isDwtMul, isBossMul, statusDwt1, statusDwt2, statusBoss1, statusBoss2);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "双工回调", ex);
            }
        }

        /// <summary>
        /// 修改新建SqlOpr对象的语句
        /// </summary>
        /// <returns></returns>
        public static bool CheckDb2()
        {
            // Unlike CheckDb, this raises no event, and a null connection string counts as success
            // without opening a connection.
            bool res = false;
            try
            {
                using (IDbSqlOpr dbSqlOpr = new DbInstance().CreateMsSqlInstance())
                {
                    dbSqlOpr.ConnectString = SystemCacheHelper.Current.ConnectionString;

                    LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckDb,dbSqlOpr.ConnectString:", dbSqlOpr.ConnectString ?? "");
                    if (dbSqlOpr.ConnectString == null)
                    {
                        res = true;
                        return res;
                    }
                    dbSqlOpr.Open();
                    res = true;
                    dbSqlOpr.Close();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckDb", " Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
            }
            return res;
        }

        /// <summary>
        /// 检查系统DB
        /// </summary>
        public static bool CheckDb()
        {
            bool res = false;
            try
            {
                // The using block disposes the connection even when Open throws.
                using (IDbSqlOpr dbSqlOpr = new DbInstance().CreateMsSqlInstance())
                {
                    dbSqlOpr.ConnectString = SystemCacheHelper.Current.ConnectionString;

                    LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckDb,dbSqlOpr.ConnectString:", dbSqlOpr.ConnectString ?? "");
                    dbSqlOpr.Open();
                    res = true;
                    dbSqlOpr.Close();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckDb", " Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
            }
            finally
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckDb", string.Format("res={0}", res));
                // Called in finally, so subscribers hear about failures (false) as well as
                // successes.
                InvokeCheckDbEvent(res);
            }
            return res;
        }

        /// <summary>
        /// 检查Webapi
        /// </summary>
        public static bool CheckWebApi()
        {
            bool res = false;
            try
            {
                string url = "";
                // Only a call made while isFirstCheck is true uses the ClientSync route; later
                // calls use ClientJobSync. Because the flag is public, setting it back to true
                // sends the next check to ClientSync again.
                if (isFirstCheck)
                {
                    url = string.Format(RequestUrl.ClientSync, "CheckWebApiStatus");
                    isFirstCheck = false;
                }
                else
                {
                    url = string.Format(RequestUrl.ClientJobSync, "CheckWebApiStatus");
                };
                // Any exception is swallowed by the empty catch and reported as false.
                var result = Common.Component.Common.Imp.HttpHelper.PostHttp(url, JsonConvert.SerializeObject(new { obj = "Test" }));
                if (result.Item1)
                {
                    res = true;
                }
            }
            catch
            {
            }
            finally
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckWebApi", string.Format("res={0}", res));
                InvokeCheckWebApiEvent(res);
            }
            return res;
        }

        /// <summary>
        /// 检查Wcf双工
        /// </summary>
        public static bool CheckWcfDeplux()
        {
            bool res = false;
            // Read outside the try, so a missing ShopInfo throws to the caller instead of being
            // logged and reported through the event.
            string serialNo = Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopKey;
            try
            {
                // Product "15" first registers to obtain a serial number and then logs in by that
                // key, and the multi-line logins below use it too. Other products log in through
                // LogInBranch and use the shop key.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    //当前版本等于15时，需要先注册获取serialNo
                    serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    res = BusinessWcfClientImp.Instrance.LogInBranchByKey(serialNo);
                }
                else
                {
                    res = BusinessWcfClientImp.Instrance.LogInBranch(0, false);
                }





                #region 独立线程 发给服务端状态
                // The extra logins run on tasks this method does not wait for, so the event in
                // finally carries the WcfDuplexStatus values from the previous round (false before
                // any round completes). The return value reflects only the main login.
                if (isDwtMul)
                {
                    Task.Factory.StartNew(() =>
                    {
                       
                        try
                        {
                            WcfDuplexStatus.statusDwt1 = BusinessWcfClientImp.Instrance.LoginBranchByKeyMul(serialNo + "#Dwt#1");
                        }
                        catch (Exception ex)
                        {
                            WcfDuplexStatus.statusDwt1 = false; LogWriter.Current.WriteText(AllowLogType.Sys, "CheckWcfDeplux_resDwt ", "ex:" + ex.Message + ",st:" + ex.StackTrace);
                        }


                        try
                        {
                            WcfDuplexStatus.statusDwt2 = BusinessWcfClientImp.Instrance.LoginBranchByKeyMul(serialNo + "#Dwt#2");
                        }
                        catch (Exception ex)
                        {
                            WcfDuplexStatus.statusDwt2 = false; LogWriter.Current.WriteText(AllowLogType.Sys, "CheckWcfDeplux_resDwt ", "ex:" + ex.Message + ",st:" + ex.StackTrace);
                        }
                       


                    });
                }
                if (isBossMul)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            WcfDuplexStatus.statusBoss1 = BusinessWcfClientImp.Instrance.LoginBranchByKeyMul(serialNo + "#Boss#1");
                        }
                        catch (Exception ex)
                        {
                            WcfDuplexStatus.statusBoss1 = false; LogWriter.Current.WriteText(AllowLogType.Sys, "CheckWcfDeplux_resDwt ", "ex:" + ex.Message + ",st:" + ex.StackTrace);
                        }

                        try
                        {
                            WcfDuplexStatus.statusBoss2 = BusinessWcfClientImp.Instrance.LoginBranchByKeyMul(serialNo + "#Boss#2");
                        }
                        catch (Exception ex)
                        {
                            WcfDuplexStatus.statusBoss2 = false; LogWriter.Current.WriteText(AllowLogType.Sys, "CheckWcfDeplux_resDwt ", "ex:" + ex.Message + ",st:" + ex.StackTrace);
                        }
                    });
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "状态检测-CheckWcfDeplux1 ex:" + ex.Message + ",st:" + ex.StackTrace, string.Format("res={0}", res));
            }
            finally
            {
                LogWriter.Current.WriteText(AllowLogType.Sys, "双工状态检测", string.Format("{0},{1},{2},{3},{4}", res, WcfDuplexStatus.statusDwt1, WcfDuplexStatus.statusDwt2, WcfDuplexStatus.statusBoss1, WcfDuplexStatus.statusBoss2));
                // Runs on every call, after failures too, so subscribers always receive the latest
                // outcome.
                InvokeCheckWcfDepluxEvent(res, isDwtMul, isBossMul,
                    WcfDuplexStatus.statusDwt1, WcfDuplexStatus.statusDwt2, WcfDuplexStatus.statusBoss1, WcfDuplexStatus.statusBoss2);
            }

            return res;

        }
    }
}
