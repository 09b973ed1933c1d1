using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 微信、闻约、餐厅
    /// </summary>
    public class DBUpdateWXImp : DBUpdateAlertImp
    {
    }
}
