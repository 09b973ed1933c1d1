/*
 * Checks the request signature, then loads delivery master rows filtered by approve date and
 * branch and returns them as a Stream. Both signature mismatch and exceptions produce a Stream
 * built from the current result, which still holds the initial empty list if the lookup never
 * assigned it.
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
    public class IctDeliveryMasterRemote : AccessTokenBaseBLL
    {
        public Stream GetList(IctDeliveryMasterRequest req)
        {
            ReturnModel<System.Collections.Generic.List<IctDeliveryMaster>> result = new ReturnModel<System.Collections.Generic.List<IctDeliveryMaster>>()
            {
                Data = new System.Collections.Generic.List<IctDeliveryMaster>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // approve_date is passed before branch_no.
                result = new JalvaRen.Middleware.Data.PDA.IctDeliveryMaster().GetListByPage(req.approve_date, req.branch_no);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
            // Reached only when the lookup completes without throwing.
            return Result(result);
        }
    }
}
