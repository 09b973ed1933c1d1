/*
 * Lists BitFh detail rows for the PDA from the local data layer. The signed request is verified,
 * and then Data.PDA.BitFhDetail.GetList is queried with as_operno, as_from and as_to taken from
 * the request. The ReturnModel it returns is serialized through Result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using Encoding = System.Text.Encoding;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 配货单明细
    /// </summary>
    public class BitFhDetailRemote : AccessTokenBaseBLL
    {
      
        /// <summary>
        /// 详情列表
        /// </summary>
        public Stream GetList(BitFhDetailRequest req)
        {
            // Data starts as an empty list, so error replies never carry a null list.
            var result = new ReturnModel<List<BitFhDetail>>(){ Data = new List<BitFhDetail>() };
            try
            {
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }
                // The data layer's model replaces result wholesale, including its Success flag and
                // its message.
                result = new JalvaRen.Middleware.Data.PDA.BitFhDetail().GetList(req.as_operno, req.as_from, req.as_to);
                return Result(result);
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }
    }
}
