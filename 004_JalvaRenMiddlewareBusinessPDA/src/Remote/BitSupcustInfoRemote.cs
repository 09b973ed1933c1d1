/*
 * Returns a list of these records for a signed request. The recomputed signature must equal
 * req.sig, and only then is the data layer queried with row_version. The data layer's model is
 * returned as is, while mismatches and exceptions reuse the empty-list model set up at the start,
 * each ending as a Stream through Result.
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
    public class BitSupcustInfoRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitSupcustInfoRequest req)
        {
            // This empty-list model is returned unchanged on a signature mismatch and, after
            // ResultException, on an exception thrown by the query.
            ReturnModel<List<BitSupcustInfo>> result = new ReturnModel<List<BitSupcustInfo>>()
            {
                Data = new List<BitSupcustInfo>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitSupcustInfoRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitSupcustInfo>>>(result);
                }
                // row_version is the only request value used as a filter; branch_no is not
                // consulted here.
                result = new JalvaRen.Middleware.Data.PDA.BitSupcustInfo().GetListByPage(req.row_version);
                return Result<ReturnModel<List<BitSupcustInfo>>>(result);
            }
            catch (Exception ex)
            {
                ResultException<List<BitSupcustInfo>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitSupcustInfo>>>(result);
            }


        }
    }
}
