/*
 * Returns the list of membership card types. The incoming request is logged as JSON, then the
 * data-layer SsPrGetVipTypeList.GetList is called with no arguments. Its ReturnModel is turned
 * into the response Stream, and exceptions become an error payload via ResultException.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
#pragma warning disable CS0168 // 声明了变量“ex”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获取会员卡的类型列表
    /// </summary>
    public class SsPrGetVipTypeListRemote : BaseBLL
    {
        /// <summary>
        /// 获取会员卡的类型列表
        /// </summary>
        /// <returns></returns>
        public Stream GetList(SsPrGetVipTypeListRequest req)
        {
            ReturnModel<List<SsPrGetVipType>> ret = new ReturnModel<List<SsPrGetVipType>>
            {
                Data = new List<SsPrGetVipType>()
            };

            try
            {
                // The request is serialized with Newtonsoft.Json only for the PDA log. A failure
                // during serialization is caught by the catch below like any other error.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetVipTypeListRemote,  Get req:", "SsPrGetVipTypeListRemote GetList req " + JsonConvert.SerializeObject(req) + " ");
                var ssPrGetVipTypeList = new SsPrGetVipTypeList();
                // GetList takes no parameters, so the returned card types do not depend on any
                // field of req.
                ret = ssPrGetVipTypeList.GetList();

                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }
    }
}
