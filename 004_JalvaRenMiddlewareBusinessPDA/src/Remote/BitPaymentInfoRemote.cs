/*
 * Returns the full list of these records for a signed request. The signature is recomputed from
 * the request and must equal req.sig. The data query takes no filter from the request, so every
 * valid call asks the same question, and the answer or any error is converted to a Stream through
 * the base class's Result.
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
    public class BitPaymentInfoRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitPaymentInfoRequest req)
        {
            // Data starts as an empty list, so the signature-failure response and an exception
            // thrown inside the query both return an empty list.
            ReturnModel<List<BitPaymentInfo>> result = new ReturnModel<List<BitPaymentInfo>>()
            {
                Data = new List<BitPaymentInfo>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitPaymentInfoRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitPaymentInfo>>>(result);
                }
                // Nothing from req is passed on; the request is used only to check the signature.
                result = new JalvaRen.Middleware.Data.PDA.BitPaymentInfo().GetListByPage();
                return Result<ReturnModel<List<BitPaymentInfo>>>(result);
            }
            catch (Exception ex)
            {
                // ResultException gets the result by reference with the class and method names
                // before that same object is returned.
                ResultException<List<BitPaymentInfo>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitPaymentInfo>>>(result);
            }


        }
    }
}
