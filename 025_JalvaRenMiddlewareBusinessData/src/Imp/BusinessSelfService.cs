/*
 * The JSON parameter becomes a MiniProgramParam, or an empty one when deserialization gives null,
 * and it selects a data-layer lookup or insert. Any exception is logged with the command name and
 * returned as an error WCFResult, so the caller always gets JSON.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.SelfService;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 小程序(自助购)双工指令：带 vip_no 时查询会员，否则按 vip_type/mobile/value 开卡；
    /// 结果为会员列表的 WCFResult JSON
    /// </summary>
    public class BusinessSelfService
    {
        public string MiniProgramDuplex(string commandName, string parameter)
        {
            try
            {
                MiniProgramParam param = parameter.JsonConvertDeserialize<MiniProgramParam>() ?? new MiniProgramParam();
                object[] outputs = null;
                // Only a null vip_no selects the insert, so an empty string still goes to the
                // lookup; the data layer fills outputs, and this method does not read them.
                List<VipInfo> vips = param.vip_no != null
                    ? DataFactory.CreateDataSelfService().GetVipInfoData(param.vip_no, ref outputs)
                    : DataFactory.CreateDataSelfService().InsertVipInfoData(param.vip_type, param.mobile, param.value, ref outputs);
                // A null member list is sent as an empty list.
                return new WCFResult<List<VipInfo>>().Success(vips ?? new List<VipInfo>()).ToJson();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "小程序双工指令异常:" + commandName, ex);
                return new WCFResult<string>().Error(KmWCFError.DataExceptionGranted, ex.Message).ToJson();
            }
        }

        /// <summary>
        /// 小程序会员请求
        /// </summary>
        private class MiniProgramParam
        {
            public string vip_no { get; set; }
            public string vip_type { get; set; }
            public string mobile { get; set; }
            public string value { get; set; }
        }
    }
}
