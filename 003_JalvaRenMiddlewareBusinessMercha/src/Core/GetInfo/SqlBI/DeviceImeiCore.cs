/*
 * Looks up a device's machine code after checking that the request carries an IMEI. The data
 * object is built from the whole request rather than a customer id. Exceptions, including a failed
 * check, become the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeviceInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI
{
    public class DeviceImeiCore : BaseBLL
    {
        static DeviceImeiCore instanse;
        /// <summary>
        /// A single instance, created the first time Instance is read.
        /// </summary>
        public static DeviceImeiCore Instance { get { if (instanse == null) instanse = new DeviceImeiCore(); return DeviceImeiCore.instanse; } }
        /// <summary>
        /// 获取设备编号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaDeviceImeiResp> GetMachineCode(GetMachineCodeReq req)
        {
            ReturnModel<MaDeviceImeiResp> r = new ReturnModel<MaDeviceImeiResp>() { Data = new MaDeviceImeiResp() };
            try
            {
                // A null, empty or whitespace-only Imei throws here. The catch below turns it into
                // the error model, so GetMachineCode is never reached.
                if (string.IsNullOrWhiteSpace(req.Imei))
                {
                    throw new Exception("获取设备编号时，imei不能为空");
                }
                // AbsDeviceInfoDI.Create receives the full request, and its model is returned
                // directly, leaving r untouched.
                return AbsDeviceInfoDI.Create(req).GetMachineCode();
            }
            catch (Exception ex)
            {
                // This also handles the missing-IMEI exception above, reporting it through r by
                // ref.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
