/*
 * Decides which upgrade behaviour applies and exposes it through the BeginUpgrade virtual.
 * CreateUpgradeInstanse stops any running updater and asks the server via GetUpdateInfo. It then
 * stores in a shared static field either a ChoiceUpgrade, ForceUpgrade or SilenceUpgrage carrying
 * the version and download URL, or a NoUpgrage. GetUpdateInfo turns every failure into a
 * no-upgrade answer, so a failed check leads to NoUpgrage.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.UI.Control;
using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class CommUpgrade
    {
        /// <summary>
        /// Full path of the updater executable, taken from the AutoUpdateApp app setting; with the
        /// setting absent it is the base directory itself.
        /// </summary>
        private static string autoUpdateApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["AutoUpdateApp"] ?? "");

        public string VersionCode = "";
        public string DownUrl = "";

        /// <summary>
        /// Shared across calls; each call of CreateUpgradeInstanse replaces it, except when the
        /// server sends an unknown upgrade type.
        /// </summary>
        private static CommUpgrade mUpGrade = new NoUpgrage();

        #region 配置开关
        /// <summary>
        /// 配置文件，控制版本升级取消
        /// </summary>
        static private string _IsCloseUpgrade { get; set; }

        /// <summary>
        /// 配置文件，控制版本升级取消
        /// </summary>
        static public string IsCloseUpgrade
        {
            get
            {
                // A blank cached value is re-read from Config/CloseChoose.cache on every access,
                // so only a non-blank value stays cached.
                if (string.IsNullOrWhiteSpace(_IsCloseUpgrade))
                {
                    _IsCloseUpgrade = FileHelper.ReadAllTextDefault(FileHelper.GetCurrentPath("Config/CloseChoose.cache"), true);
                }
                return _IsCloseUpgrade;
            }
            set
            {
                _IsCloseUpgrade = value;
            }
        }
        #endregion


        static public CommUpgrade CreateUpgradeInstanse()
        {
            //先关闭升级提示
            ProcessHelper.KillProcess(autoUpdateApp, "JalvaRen.AutoUpdateApp_v1_0");

            var updateInfoRet = GetUpdateInfo(string.Format(BaseApi.RequestUrl.General, "CheckVersion"));

            LogWriter.Current.WriteText(Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:CommUpgrade",
                string.Format("CommUpgrade，updateInfoRet:{0}", JsonConvert.SerializeObject(updateInfoRet)));

            // UpgradeType 0 selects the optional prompt, 1 the forced prompt and 2 the silent
            // update, and the silent case copies only the download URL. Any other value returns
            // whatever instance the static field held from the previous call.
            if (updateInfoRet.IsNeedUpgrade)
            {
                switch (updateInfoRet.UpgradeType)
                {
                    case 0:      //选择升级
                        mUpGrade = new ChoiceUpgrade();
                        mUpGrade.VersionCode = updateInfoRet.VersionCode;
                        mUpGrade.DownUrl = updateInfoRet.DownLoadUrl;
                        break;
                    case 1:      //强制升级
                        mUpGrade = new ForceUpgrade();
                        mUpGrade.VersionCode = updateInfoRet.VersionCode;
                        mUpGrade.DownUrl = updateInfoRet.DownLoadUrl;
                        break;
                    case 2:    //静默升级
                        mUpGrade = new SilenceUpgrage();
                        mUpGrade.DownUrl = updateInfoRet.DownLoadUrl;
                        break;
                }

                return mUpGrade;
            }
            mUpGrade = new NoUpgrage();

            return mUpGrade;
        }

        public static CheckVesionRes GetUpdateInfo(string partUrl, int id = 0)
        {
            //检测返回错误，则要求不允许升级
            CheckVesionRes updateInfoRet;

            try
            {
                CheckModel check = CheckPluginImp.GetCheck();

                // && binds tighter than ||, so the request is sent when both CustId and BranchNo
                // are set, or when a non-empty GroupSerialNo exists. Otherwise no upgrade is
                // reported without contacting the server.
                if (check.CustId != null && check.BranchNo != null || !string.IsNullOrEmpty(check.GroupSerialNo))
                {
                    var checkVesionInput = new CheckVesionInput()
                    {
                        ID = id,
                        BrachNo = check.BranchNo,
                        CustId = check.CustId ?? 0,
                        VersionCode = check.VersionCode ?? "----",
                        BranchKey = check.GroupSerialNo == null ? string.Format("{0}#{1}", check.CustId, check.BranchNo) : check.GroupSerialNo
                    };
                    var checkVersionRet = AutoupdateBI.CheckVersion(checkVesionInput, partUrl);

                    // Only code 0000 counts as success; any other code is logged and thrown, and
                    // the catch below converts it to a no-upgrade result.
                    if (checkVersionRet.code == "0000")
                    {
                        return checkVersionRet.data;
                    }

                    LogWriter.Current.WriteText(Middleware.Common.Component.SupportComponet.Model.AllowLogType.Debug, "CheckUpdateInfo-Start", "远程获取检测信息失败");
                    throw new Exception(checkVersionRet.msg);
                }
                else
                {
                    updateInfoRet = new CheckVesionRes() { IsNeedUpgrade = false };
                }
				
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(Middleware.Common.Component.SupportComponet.Model.AllowLogType.Debug, "CheckUpdateInfo-Start", ex.Message + "," + ex.StackTrace);
                updateInfoRet = new CheckVesionRes() { IsNeedUpgrade = false };
            }
			

            return updateInfoRet;
        }


        /// <summary>
        /// Base behaviour: does nothing and reports that no upgrade started.
        /// </summary>
        public virtual bool BeginUpgrade(UpgradeType type)
        {
            return false;
        }
    }
}
