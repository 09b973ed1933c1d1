/*
 * Runs one store's service core. Start checks the store config and database, records the run in
 * the business database, and starts a timer that rechecks the connection every MonitorInterval;
 * Stop and StopAll undo this. The connection string lives in the shared per-channel CurrCustConStr
 * object, so when it is rewritten, MonitorJob sees the change and calls Start again. The three
 * REST hosts are static and shared: the first core that starts with REST enabled launches them on
 * its own store's data. Results reach the main form through static callbacks shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using Selrolio.BI.Sys;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI;
using Selrolio.Model.Sys;

namespace Selrolio.BI.ServerCore
{
    /// <summary>
    /// 一个门店的服务核心（每个门店通道一个实例，由 ObjectFactoryHelper 缓存）：检查数据库、登记运行、
    /// 定时监控数据库，并承载全部门店共用的 REST 服务（服务使用承载它的门店的数据库、产品、商户及门店信息）
    /// </summary>
    public class ServerCoreBI
    {
        /// <summary>
        /// REST 服务的实现类型（PDA、商户助手 v1、v2）；未设置时不能启动 REST 服务
        /// </summary>
        public static Type PDAServiceType = typeof(JalvaRen.WCF.Imp.PDAServiceImpl);
        public static Type Dwt1ServiceType = typeof(JalvaRen.WCF.Imp.MerchantAssistantServceImpl);
        public static Type Dwt2ServiceType = typeof(JalvaRen.WCF.Imp.MerchantAssistantServiceImp2);

        /// <summary>
        /// 数据库监控间隔
        /// </summary>
        public static int MonitorInterval = 60 * 1000;

        /// <summary>
        /// Static because the REST hosts are static: a REST start or stop from any store core is
        /// serialized.
        /// </summary>
        private static readonly object _restLock = new object();
        /// <summary>
        /// Per-instance lock around Start and Stop, which covers restarts coming from the timer
        /// thread.
        /// </summary>
        private readonly object _lock = new object();
        private readonly SysLogChannel _sysLogChannel;
        /// <summary>
        /// Null while stopped; replaced on each restart.
        /// </summary>
        private Timer _monitorTimer;
        /// <summary>
        /// Connection string the running service was started with; MonitorJob compares it with the
        /// current shared value to detect a database change.
        /// </summary>
        private string _runningConStr;

        /// <summary>
        /// Static fields behind the instance properties, so a callback set through any core is seen
        /// by all of them.
        /// </summary>
        private static Action<SysLogChannel, bool, string> _uiMainNoticeCallBack;
        private static Action<SysLogChannel, string, string, bool, string> _uiMainRestStartEndCallBack;

        /// <summary>
        /// 启动结果通知主界面（失败时主界面提示并把门店改为停止状态）。
        /// 全部门店核心通知同一个主界面：任一核心接上的回调每个核心都用，同一回调重复接上只保留一次
        /// </summary>
        public Action<SysLogChannel, bool, string> UIMainNoticeCallBack
        {
            get { return _uiMainNoticeCallBack; }
            // Assigning replaces the shared callback for every core, with duplicate handlers
            // removed.
            set { _uiMainNoticeCallBack = Distinct(value); }
        }
        /// <summary>
        /// REST 服务启动结果：ip、端口、是否成功、信息（与 UIMainNoticeCallBack 一样全部核心共用）
        /// </summary>
        public Action<SysLogChannel, string, string, bool, string> UIMainRestStartEndCallBack
        {
            get { return _uiMainRestStartEndCallBack; }
            set { _uiMainRestStartEndCallBack = Distinct(value); }
        }

        /// <summary>
        /// 主界面给全部门店核心接上回调（程序启动时没有启用、之后在树上启动的门店同样通知主界面）
        /// </summary>
        public static void SetUIMainCallBack(Action<SysLogChannel, bool, string> noticeCallBack, Action<SysLogChannel, string, string, bool, string> restStartEndCallBack)
        {
            // Appends to the handlers already attached, and Distinct stops repeated calls with the
            // same handlers from firing them twice. Delegate + with null returns the other
            // operand, so the first call works on empty fields.
            _uiMainNoticeCallBack = Distinct(_uiMainNoticeCallBack + noticeCallBack);
            _uiMainRestStartEndCallBack = Distinct(_uiMainRestStartEndCallBack + restStartEndCallBack);
        }

        public bool IsRunning { get; private set; }

        public ServerCoreBI(SysLogChannel sysLogChannel)
        {
            _sysLogChannel = sysLogChannel;
        }

        /// <summary>
        /// 启动门店服务。已在运行且数据库未改变时不做任何事；数据库连接串改变时重新启动
        /// </summary>
        public void Start()
        {
            lock (_lock)
            {
                // Item1 holds the customer settings and Item2 the branch settings, as
                // ToSystemSetModel uses them.
                var config = CustConfigHelper.GetCustConfig(_sysLogChannel.custId, _sysLogChannel.branchNo);
                if (config == null)
                {
                    // There is no branch record to disable, so the failure only notifies the main
                    // form.
                    NoticeStartFailed(null, "没有找到门店配置");
                    return;
                }
                var currCustConStr = ObjectFactoryHelper<CurrCustConStr>.GetInstrance(_sysLogChannel);
                // The shared connection string is seeded from the branch config only when it is
                // blank; a value already set elsewhere is kept.
                if (string.IsNullOrWhiteSpace(currCustConStr.Value))
                {
                    currCustConStr.Value = config.Item2.SqlConStr;
                }
                // A repeated Start on an unchanged database does nothing; every other case,
                // including a restart from MonitorJob, stops first.
                if (IsRunning && _runningConStr == currCustConStr.Value)
                {
                    return;
                }
                // Disposes the old timer so one store never has two monitors.
                StopCore();

                var model = ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(_sysLogChannel);
                // The test result is also published on the monitor model that the main form shows.
                model.IsDBConnected = SysBI.TestConnection(currCustConStr.Value);
                if (!model.IsDBConnected)
                {
                    SysLogHelper.Error(_sysLogChannel, "门店服务启动失败", "数据库连接失败");
                    NoticeStartFailed(config.Item2, "数据库连接失败");
                    return;
                }
                _runningConStr = currCustConStr.Value;
                IsRunning = true;
                // Records status 1 in the business database in the background; Stop records 0.
                SysBI.InsertUpdateAssistanRun(_sysLogChannel.productCode, _runningConStr, "1");
                // The first check runs after one interval and then every interval; with the
                // default of 60 000 ms that is once a minute.
                _monitorTimer = new Timer(MonitorJob, null, MonitorInterval, MonitorInterval);
                SysLogHelper.Debug(_sysLogChannel, "门店服务启动", _sysLogChannel.Channel);
            }
            // REST 服务全部门店共用，第一个启动的门店按公共设置启动它
            if (CustConfigHelper.GetCustSetComInstrance().RestIsRuning == "1" && !RESTServiceHelper.IsHadFirstLoad)
            {
                // Runs outside _lock; RunRestService takes the static _restLock. Once the hosts
                // are up, IsHadFirstLoad is true, so later stores skip this and reuse the hosts
                // started with the first store's data.
                RunRestService();
            }
            // Reached only after an actual start; the earlier returns either sent a failure notice
            // or did nothing.
            UIMainNoticeCallBack?.Invoke(_sysLogChannel, true, "启动成功");
        }

        /// <summary>
        /// 停止门店服务
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                StopCore();
                // TryGet may find no shared connection string; a null or blank one makes
                // InsertUpdateAssistanRun skip the status write.
                SysBI.InsertUpdateAssistanRun(_sysLogChannel.productCode, ObjectFactoryHelper<CurrCustConStr>.TryGet(_sysLogChannel)?.Value, "0");
                SysLogHelper.Debug(_sysLogChannel, "门店服务停止", _sysLogChannel.Channel);
            }
        }

        /// <summary>
        /// 停止门店服务并关闭 REST 服务，释放全部资源（切换到系统服务模式前调用）
        /// </summary>
        public void StopAll()
        {
            Stop();
            lock (_restLock)
            {
                // The hosts are stopped even while other stores keep running. Clearing
                // IsHadFirstLoad lets the next Start launch REST again.
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostPDA);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt1);
                RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt2);
                RESTServiceHelper.IsHadFirstLoad = false;
            }
        }

        /// <summary>
        /// 按公共设置的 IP、端口启动 REST 服务：http://ip:port/kmservice、/merchantassistant、/merchantassistant2。
        /// 结果通过 UIMainRestStartEndCallBack 返回
        /// </summary>
        public void RunRestService()
        {
            var set = CustConfigHelper.GetCustSetComInstrance();
            var ip = set.RestIP;
            var port = set.RestPort;
            bool isSuccess = false;
            string msg = null;
            lock (_restLock)
            {
                try
                {
                    // The port must be numeric before int.Parse below. A blank IP or a non-numeric
                    // port ends here, and its message goes to the callback.
                    if (string.IsNullOrWhiteSpace(ip) || !StringHelper.IsNumber(port))
                    {
                        throw new Exception("REST服务的IP或端口未设置");
                    }
                    if (PDAServiceType == null || Dwt1ServiceType == null || Dwt2ServiceType == null)
                    {
                        throw new Exception("REST服务未加载");
                    }
                    var config = CustConfigHelper.GetCustConfig(_sysLogChannel.custId, _sysLogChannel.branchNo);
                    if (config == null)
                    {
                        throw new Exception("没有找到门店配置");
                    }
                    // 服务读取的数据库及产品、商户、门店取本门店的
                    SystemCacheHelper.Current.ConnectionString = _runningConStr ?? config.Item2.SqlConStr;
                    // Together with the connection string just set, this static setting is what
                    // the services read, and both now describe this store. The connection falls
                    // back to the branch config when this core has not started.
                    SystemSetConfigHelper.Current.SystemSetModel = ToSystemSetModel(config.Item1, config.Item2);
                    // Existing hosts are stopped first, so a rerun, for example after an IP or
                    // port change, replaces them instead of adding more.
                    RESTServiceHelper.StopWebHost(RESTServiceHelper.HostPDA);
                    RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt1);
                    RESTServiceHelper.StopWebHost(RESTServiceHelper.HostDwt2);
                    // int.Parse normalizes the port text; for example, "08080" becomes port 8080
                    // in the URL.
                    var baseUrl = $"http://{ip}:{int.Parse(port)}/";
                    RESTServiceHelper.HostPDA = RESTServiceHelper.StartWebHost(PDAServiceType, baseUrl + "kmservice");
                    RESTServiceHelper.HostDwt1 = RESTServiceHelper.StartWebHost(Dwt1ServiceType, baseUrl + "merchantassistant");
                    RESTServiceHelper.HostDwt2 = RESTServiceHelper.StartWebHost(Dwt2ServiceType, baseUrl + "merchantassistant2");
                    // Set only after all three hosts have started. Any exception leaves isSuccess
                    // false and puts its message in msg.
                    RESTServiceHelper.IsHadFirstLoad = true;
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    SysLogHelper.Error(_sysLogChannel, ex);
                }
            }
            // Invoked outside the lock on both success and failure, with the configured ip and
            // port text.
            UIMainRestStartEndCallBack?.Invoke(_sysLogChannel, ip, port, isSuccess, msg);
        }

        /// <summary>
        /// 正在运行的作业（作业运行状态窗口显示）
        /// </summary>
        public List<QuartzJobShowModel> GetJobs()
        {
            var list = new List<QuartzJobShowModel>();
            if (IsRunning)
            {
                // The interval is shown in seconds: 60 000 ms gives "60秒".
                list.Add(new QuartzJobShowModel { name = _sysLogChannel.Channel + " 数据库监控", desc = "检查门店数据库连接，连接串改变时重启门店服务", interval = (MonitorInterval / 1000) + "秒" });
            }
            return list;
        }

        /// <summary>
        /// 门店配置对应的系统设置（REST 服务读取的产品、数据库、商户、门店信息）
        /// </summary>
        private static SystemSetConfigModel ToSystemSetModel(CustConfigModel cust, CustConfigBrsModel br)
        {
            var model = new SystemSetConfigModel();
            model.Product.Code = cust.ProductCode;
            model.Product.CodeExt = cust.ProductCodeExt;
            model.ShopInfo.ShopKey = br.SerialNo;
            model.ShopInfo.ClientInfoSet = new SystemSetClientInfo { ClientCode = cust.CustId.ToString(), ClientName = cust.CustName, Contacter = cust.Contacter, Mobile = cust.Mobile, DealersNo = cust.OrganNo, Token = cust.Token };
            model.ShopInfo.ShopInfoSet = new SystemSetShopInfoItem { ShopCode = br.BranchNo, ShopName = br.BranchName, ShopType = br.BranchType, ShopMobile = br.Mobile, ShopAddress = br.ShopAddress, ShopDescription = br.BranchDescription };
            // 数据库按设置向导的方式保存：密码用登录密钥加密
            var db = CustConfigHelper.GetDBInfoByCustConfig(br, null);
            // LoginType "0" means Windows login; any other value, including null, maps to
            // ADOAccount.
            model.DataBase = new SystemSetDataBase { ServiceName = db.ServiceName, DataBaseName = db.DataBaseName, LoginName = db.LoginName, LoginType = db.LoginType == "0" ? SystemSetDataBaseLoginType.Windows : SystemSetDataBaseLoginType.ADOAccount, LoginPass = DEncrypt.Encrypt(db.LoginPass, SystemCacheHelper.Current.LoginPassKey) };
            return model;
        }

        /// <summary>
        /// 启动失败：门店改为未启用，并通知主界面。在等待窗口的操作（主界面的启动处理）中时，
        /// 待该操作结束（其自身的启用、菜单更新之后）再执行，门店最终为停止状态
        /// </summary>
        private void NoticeStartFailed(CustConfigBrsModel br, string msg)
        {
            LoadingForm.AfterClose(() =>
            {
                // br is null when the store config was missing, so there is nothing to disable.
                if (br != null)
                {
                    br.CustSet.IsEnable = "0";
                    CustConfigHelper.UpdateCustSetFile();
                }
                UIMainNoticeCallBack?.Invoke(_sysLogChannel, false, msg);
            });
        }

        private static T Distinct<T>(T value) where T : Delegate
        {
            // Rebuilds the delegate from its distinct invocation list. Delegate equality compares
            // target and method, so A + B + A becomes A + B.
            return value == null ? null : (T)Delegate.Combine(value.GetInvocationList().Distinct().ToArray());
        }

        private void StopCore()
        {
            // Only the timer stops here; the REST hosts are left to StopAll.
            _monitorTimer?.Dispose();
            _monitorTimer = null;
            IsRunning = false;
        }

        private void MonitorJob(object state)
        {
            try
            {
                var currCustConStr = ObjectFactoryHelper<CurrCustConStr>.GetInstrance(_sysLogChannel);
                // Compared with the value the core started with. A rewrite elsewhere triggers a
                // full restart, which replaces this timer.
                if (currCustConStr.Value != _runningConStr)
                {
                    // 连接串被改写（门店换了数据库）：重新启动
                    Start();
                    return;
                }
                // Otherwise the job only refreshes the connected flag; a failed test does not stop
                // the service.
                ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(_sysLogChannel).IsDBConnected = SysBI.TestConnection(_runningConStr);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the timer keeps firing.
                SysLogHelper.Error(_sysLogChannel, ex);
            }
        }
    }
}
