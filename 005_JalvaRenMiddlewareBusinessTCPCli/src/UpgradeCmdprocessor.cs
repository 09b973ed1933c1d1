/*
 * Handles the Upgrade push, unless an upgrade is already running or CommUpgrade.IsCloseUpgrade is
 * "1". It reads a version ID from the JSON parameter and asks the CheckVersion2 endpoint whether
 * an upgrade is needed. If one is, it starts a real-time silent upgrade with the returned download
 * URL. TempVersion is the shape used to read that ID.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Update.Upgrade;
using Newtonsoft.Json;
using System;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 升级处理命令
    /// </summary>
    public class UpgradeCmdprocessor : CmdProcessor
    {
        private static bool Lock=false;
        public override void ProcessCommand()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "UpgradeCmdprocessor", "begin GetOrderInfoAndPayInfo Cmd:" + this.CmdId);
            //处理中
            if (Lock||CommUpgrade.IsCloseUpgrade=="1")
            {
                return;
            }
            Lock = true;
            try
            {

                LogWriter.Current.WriteText(AllowLogType.Pda, "UpgradeCmdprocessor", string.Format("begin GetOrderInfoAndPayInfo,custid:{0},brancheNo:{1},parameter:{2}", this.CustId, this.BrancheNo, this.Parameter));
                // The parameter uses the same envelope as the scan-buy command, and parm is parsed
                // again into TempVersion. For example, {"ID":5} gives versionId.ID 5.
                string reqStr = JsonConvert.DeserializeObject<RequestModel<Object>>(this.Parameter).parm.ToString();

                TempVersion versionId =JsonConvert.DeserializeObject<TempVersion>(reqStr);
                CommUpgrade commupdgrade = new SilenceUpgrage();
                // The action name is formatted into the General URL template. The commupdgrade
                // instance is used only when an upgrade is needed.
                var responses = CommUpgrade.GetUpdateInfo(string.Format(JalvaRen.Middleware.Common.WebApi.BaseApi.RequestUrl.General, "CheckVersion2"), versionId.ID);

                if (responses.IsNeedUpgrade)
                {
                    commupdgrade.DownUrl = responses.DownLoadUrl;
                    commupdgrade.BeginUpgrade(UpgradeType.RealTime);
                }

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "UpgradeCmdprocessor ex", "ex:" + ex.Message+ex.StackTrace) ;
            }
            finally
            {
                // The command is marked with status 2 and the flag is released whether the check
                // succeeded, found nothing or threw.
                BusinessFactory.CreateBusinessBase().UpdateTcpStatus(this.CmdId, 2);
                Lock = false;
            }
         
        }
    }

    /// <summary>
    /// Holds only the ID read from the version JSON. Json.NET ignores any other members in that
    /// JSON.
    /// </summary>
    public class TempVersion
    {
        public int ID { get; set; }
    }
}
