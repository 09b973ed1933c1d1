/*
 * Looks up a customer id after pointing the shared SystemCacheHelper connection string at the
 * supplied value. The class has no base class and does no signature check.
 */
using System;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PosTWsUserRegeditRemote
    {
        public string GetCustId(string ConnStr)
        {
            try
            {
                // This must run before the data call, and it changes a process-wide setting that
                // later callers will also see.
                SystemCacheHelper.Current.ConnectionString = ConnStr;

                return new JalvaRen.Middleware.Data.PDA.PosTWsUserRegedit().GetCustId();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
