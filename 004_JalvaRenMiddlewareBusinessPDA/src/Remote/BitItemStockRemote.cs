/*
 * Answers a signed request with a list of records for one branch. The signature is recomputed from
 * the request and checked against req.sig before the data layer is queried with branch_no alone.
 * Success, a signature mismatch and an exception all end in the same Result call, which turns the
 * ReturnModel into the returned Stream.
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
    public class BitItemStockRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemStockRequest req)
        {
            ReturnModel<List<BitItemStock>> result = new ReturnModel<List<BitItemStock>>()
            {
                Data = new List<BitItemStock>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitItemStockRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitItemStock>>>(result);
                }
                // The data layer's model replaces result entirely, including its Success and
                // Message.
                result = new JalvaRen.Middleware.Data.PDA.BitItemStock().GetListByPage(req.branch_no);
                return Result<ReturnModel<List<BitItemStock>>>(result);
            }
            catch (Exception ex)
            {
                // The same result object, unchanged if the query threw, is passed by reference
                // with the class and method names and then returned.
                ResultException<List<BitItemStock>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitItemStock>>>(result);
            }


        }
    }
}
