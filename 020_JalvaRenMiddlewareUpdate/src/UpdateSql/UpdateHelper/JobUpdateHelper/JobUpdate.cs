/*
 * Builds the job-path variant from the server check. Only an update that is needed and has
 * UpgradeCategory 1 gives JobSilentUpdate; any other result, including a failed check, gives
 * JobNoNeedUpdate.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.JobUpdateHelper
{
    public class JobUpdate : AbsUpdate
    {
        public static AbsUpdate Create()
        {
            var res = GetYunShangSqlVersionInfo();
            if (res.IsNeedUpdate&&res.UpgradeCategory==1) //仅静默升级需要
            {
                return new JobSilentUpdate(res);
            }
            return new JobNoNeedUpdate();
        }
    }
}
