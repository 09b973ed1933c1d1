/*
 * Job-path variant used when no silent update applies; BeginUpdateSql returns true without
 * touching any files.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.JobUpdateHelper
{
    public class JobNoNeedUpdate : JobUpdate
    {
        public override bool BeginUpdateSql()
        {
            return true;
        }
    }
}
