/*
 * Returns one list of records for a signed request. The request's signature is recomputed and
 * compared with req.sig, and only on a match is the data layer asked for a page filtered by
 * row_version and branch_no. Every outcome, including a mismatch or an exception, goes back as a
 * ReturnModel that the base class's Result turns into the returned Stream.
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
    public class BitItemSmpriceRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemSmpriceRequest req)
        {
            // The empty Data list is pre-filled so that a signature failure, or an exception
            // thrown before the data call's assignment, still answers with an empty list instead
            // of null.
            ReturnModel<List<BitItemSmprice>> result = new ReturnModel<List<BitItemSmprice>>()
            {
                Data = new List<BitItemSmprice>()
            };
            try
            {
                // On a mismatch the method returns at once with Success false and the
                // signature-error message, so the data layer is never queried.
                if (EncryptHelper.ValidateSig<BitItemSmpriceRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitItemSmprice>>>(result);
                }
                result = new JalvaRen.Middleware.Data.PDA.BitItemSmprice().GetListByPage(req.row_version,req.branch_no);
                return Result<ReturnModel<List<BitItemSmprice>>>(result);
            }
            catch (Exception ex)
            {
                // If GetListByPage throws, result was never reassigned, so ResultException works
                // on the pre-filled model together with this type's name and the current method
                // name.
                ResultException<List<BitItemSmprice>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitItemSmprice>>>(result);
            }


        }
    }
}
