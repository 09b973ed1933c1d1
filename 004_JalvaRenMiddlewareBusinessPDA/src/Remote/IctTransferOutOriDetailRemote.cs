/*
 * Loads transfer-out detail rows by approve date and branch once the request signature matches.
 * The result is turned into a Stream by the inherited Result in every case. A mismatch returns the
 * initial empty-list result with Success false, and an exception is handed to ResultException with
 * this type and method name.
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
    public class IctTransferOutOriDetailRemote : AccessTokenBaseBLL
    {
        public Stream GetList(IctTransferOutOriDetailRequest req)
        {
            ReturnModel<System.Collections.Generic.List<IctTransferOutOriDetail>> result = new ReturnModel<System.Collections.Generic.List<IctTransferOutOriDetail>>()
            {
                Data = new System.Collections.Generic.List<IctTransferOutOriDetail>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // Order is approve_date, then branch_no.
                result = new JalvaRen.Middleware.Data.PDA.IctTransferOutOriDetail().GetListByPage(req.approve_date, req.branch_no);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
            // Success path returns after the try block ends.
            return Result(result);
        }
    }
}
