/*
 * Hands back the list of these records to a caller whose request carries a matching signature.
 * After the check against req.sig, the data layer is called with no arguments, so the request
 * affects only whether the query runs. The three exits (mismatch, success, exception) all pass a
 * ReturnModel to Result, which produces the returned Stream.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitRegionInfoRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitRegionInfoRequest req)
        {
            // The pre-filled empty list is what the caller receives whenever result is not
            // replaced by the query.
            ReturnModel<List<BitRegionInfo>> result = new ReturnModel<List<BitRegionInfo>>()
            {
                Data = new List<BitRegionInfo>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitRegionInfoRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitRegionInfo>>>(result);
                }
                // GetListByPage takes no parameters here, so every accepted request receives the
                // same query.
                result = new JalvaRen.Middleware.Data.PDA.BitRegionInfo().GetListByPage();
                return Result<ReturnModel<List<BitRegionInfo>>>(result);
            }
            catch (Exception ex)
            {
                ResultException<List<BitRegionInfo>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitRegionInfo>>>(result);
            }


        }
    }
}
