/*
 * NozipLog with nothing added: its existence check is always true, and it zips by upload day.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public class NoTodayNozipLog:NozipLog
    {
       
    }
}
