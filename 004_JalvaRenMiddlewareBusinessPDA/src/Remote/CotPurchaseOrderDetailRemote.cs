/*
 * Fetches a list of detail records for a signed request. The request's signature is recomputed and
 * compared with req.sig. On a match the data layer's GetList receives branch_no and approve_date,
 * unlike the paging calls in the sibling endpoints. Its model is returned unchanged; a mismatch or
 * an exception yields a response built on the empty-list model, converted to a Stream through
 * Result.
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
    public class CotPurchaseOrderDetailRemote : AccessTokenBaseBLL
    {
        public Stream GetList(CotPurchaseOrderDetailRequest req)
        {
            // The empty Data list keeps error responses from carrying a null list.
            ReturnModel<List<CotPurchaseOrderDetail>> result = new ReturnModel<List<CotPurchaseOrderDetail>>()
            {
                Data = new List<CotPurchaseOrderDetail>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<CotPurchaseOrderDetailRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<CotPurchaseOrderDetail>>>(result);
                }
                // Both filters are passed through exactly as received in the request.
                result = new JalvaRen.Middleware.Data.PDA.CotPurchaseOrderDetail().GetList(req.branch_no, req.approve_date);
                return Result<ReturnModel<List<CotPurchaseOrderDetail>>>(result);
            }
            catch (Exception ex)
            {
                // If GetList throws, result still holds the empty model created above when it is
                // passed by reference to ResultException.
                ResultException<List<CotPurchaseOrderDetail>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<CotPurchaseOrderDetail>>>(result);
            }
        }
    }
}
