/*
 * Checks the signature and then fetches transfer-out master rows for an approve date and branch.
 * The rows are returned as a Stream. On mismatch the caller gets the initial empty list with
 * Success false. On an exception, ResultException receives the result by ref together with the
 * class and method name before the Stream is built.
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
    public class IctTransferOutOriMasterRemote : AccessTokenBaseBLL
    {
        public Stream GetList(IctTransferOutOriMasterRequest req)
        {
            ReturnModel<System.Collections.Generic.List<IctTransferOutOriMaster>> result = new ReturnModel<System.Collections.Generic.List<IctTransferOutOriMaster>>()
            {
                Data = new System.Collections.Generic.List<IctTransferOutOriMaster>()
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
                result = new JalvaRen.Middleware.Data.PDA.IctTransferOutOriMaster().GetListByPage(req.approve_date, req.branch_no);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
            return Result(result);
        }
    }
}
