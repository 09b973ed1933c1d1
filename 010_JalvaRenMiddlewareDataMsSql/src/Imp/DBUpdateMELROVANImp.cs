/*
 * Reuses DBUpdateAlertImp's lookup unchanged and fixes only the product code.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 休闲子系统错层Imp
    /// </summary>
    public class DBUpdateMELROVANImp : DBUpdateAlertImp
    {

        /// <summary>
        /// Preset to 15 so the config lookup works without the caller assigning ProductCode.
        /// </summary>
        public override string ProductCode { get; set;} = "15";

    }
}
