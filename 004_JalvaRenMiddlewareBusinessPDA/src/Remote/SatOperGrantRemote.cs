/*
 * Returns grant rows for a branch once the request signature matches, otherwise an empty-list
 * failure result, always wrapped as a Stream. The class derives from BaseBLL rather than
 * AccessTokenBaseBLL, unlike several sibling remotes.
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
    public class SatOperGrantRemote : BaseBLL
    {
        public Stream GetList(SatOperGrantRequest req)
        {
            ReturnModel<System.Collections.Generic.List<SatOperGrant>> result = new ReturnModel<System.Collections.Generic.List<SatOperGrant>>()
            {
                Data = new System.Collections.Generic.List<SatOperGrant>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // Whatever ReturnModel the data layer builds is returned as is, including its own
                // Success and Message.
                result = new JalvaRen.Middleware.Data.PDA.SatOperGrant().GetListByPage(req.branch_no);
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
