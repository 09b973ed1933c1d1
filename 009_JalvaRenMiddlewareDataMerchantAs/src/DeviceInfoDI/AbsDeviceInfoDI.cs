/*
 * Looks up or registers a handset by IMEI. The request is held on the object, and GetMachineCode
 * sends five of its fields to ma_pr_get_machine_code, mapping the single result to
 * MaDeviceImeiResp. Create sets Req and always returns the default-database subclass.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DeviceInfoDI
{
    /// <summary>
    /// Device registration: the device number for an IMEI, registered on the shared default
    /// database (the request carries no customer).
    /// </summary>
    public class AbsDeviceInfoDI
    {
        public GetMachineCodeReq Req { get; set; }

        /// <summary>
        /// There is no product-code switch here, unlike the other data-access factories, so every
        /// device goes to the default database.
        /// </summary>
        public static AbsDeviceInfoDI Create(GetMachineCodeReq req)
        {
            return new DeviceInfoDefaultDI() { Req = req };
        }

        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        /// <summary>
        /// 获取（或登记）设备编号
        /// </summary>
        public ReturnModel<MaDeviceImeiResp> GetMachineCode()
        {
            // Req must be set before this call; a null Req throws while this array is built.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Imei", Value = Req.Imei },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PhoneModel", Value = Req.PhoneModel },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ScreenSize", Value = Req.ScreenSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@AppVersion", Value = Req.AppVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SystemVersion", Value = Req.SystemVersion },
            };
            // GetRM maps one model rather than a list, matching a single device number per IMEI
            // lookup.
            return GetDBHelper().GetRM<MaDeviceImeiResp>("ma_pr_get_machine_code", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class DeviceInfoDefaultDI : AbsDeviceInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
