/*
 * Returns price rows for a branch after the signature in req.sig matches the value
 * EncryptHelper.ValidateSig computes. Mismatches return an empty-list result marked unsuccessful.
 * Exceptions are routed through ResultException, and every branch returns a Stream.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PostSpecPriceRemote : AccessTokenBaseBLL
    {
        public Stream GetList(PostSpecPriceRequest req)
        {
            ReturnModel<System.Collections.Generic.List<PostSpecPrice>> result = new ReturnModel<System.Collections.Generic.List<PostSpecPrice>>()
            {
                Data = new System.Collections.Generic.List<PostSpecPrice>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // Only branch_no is passed; the data layer's ReturnModel replaces the initial
                // empty one.
                result = new JalvaRen.Middleware.Data.PDA.PostSpecPrice().GetListByPage(req.branch_no);

                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }
    }
}
