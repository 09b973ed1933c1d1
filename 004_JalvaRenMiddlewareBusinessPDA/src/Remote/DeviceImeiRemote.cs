/*
 * Looks up the device number for a handheld device. After the signature check it requires a
 * non-blank imei and passes the whole request to the DeviceImei data object's GetMachineCode. The
 * resulting model is written to the response stream.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi.Attribute;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 设备编号
    /// </summary>
    public class DeviceImeiRemote : BaseBLL
    {
        /// <summary>
        /// 获取设备编号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/DeviceImei/GetMachineCode", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetMachineCode(DeviceInfoRequest req)
        {
            ReturnModel<DeviceImei> ret = new ReturnModel<DeviceImei>()
            {
                Data = new DeviceImei()
            };
            try
            {
                // A signature mismatch returns at once with an empty DeviceImei in Data.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // IsNullOrWhiteSpace treats null, "" and "   " alike. The exception thrown below
                // is caught by this method's own catch, so it reaches the client through the same
                // failure path as a data error.
                if (string.IsNullOrWhiteSpace(req.imei))
                {
                    throw new Exception("获取设备编号时，imei不能为空");
                }
                // The whole request object is handed over, not only the imei, and the returned
                // model replaces ret.
                ret = new JalvaRen.Middleware.Data.PDA.DeviceImei().GetMachineCode(req);
                return this.Result(ret);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
        }

    }
}
