/*
 * Log info whose IsLogExist always returns true; unlike NozipLog, it adds no zipping or deleting
 * of its own.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public class ZipLog:AbsLogInfo
    {
        public override bool IsLogExist()
        {
            return true;
        }


       
    }
}
