/*
 * Job-path variant that updates scripts without asking the user. It keeps the server check result
 * and hands its download URL to a new UpdateProcessDetail. Passing command id 0 makes that run
 * skip the status report.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.JobUpdateHelper
{
    public class JobSilentUpdate : JobUpdate
    {
        public CheckSqlVersionResModel VersionInfo { get; set; }

        public JobSilentUpdate(CheckSqlVersionResModel req)
        {
            VersionInfo = req;
        }

        public override bool BeginUpdateSql()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BeginUpdateSql", "alert.ResVal CommUpgrade，BeginUpgrade");
            var p = UpdateProcessDetail.Create();
            p.DownLoadUrl = VersionInfo.DownLoadUrl;
            p.BeginUpdateSql(0);
            return true;
        }
    }
}
