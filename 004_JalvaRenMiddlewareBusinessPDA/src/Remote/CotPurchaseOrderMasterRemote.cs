/*
 * Fetches a list of master records for a signed request, built the same way as the detail
 * endpoint. After the signature recomputed from the request matches req.sig, the data layer's
 * GetList is called with branch_no and approve_date, and its model becomes the response.
 * Mismatches and exceptions return the initial empty-list model, and every path goes through
 * Result to produce the Stream.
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
    public class CotPurchaseOrderMasterRemote : AccessTokenBaseBLL
    {
        public Stream GetList(CotPurchaseOrderMasterRequest req)
        {
            // The empty list set up here is what the signature-error and exception responses
            // carry.
            ReturnModel<List<CotPurchaseOrderMaster>> result = new ReturnModel<List<CotPurchaseOrderMaster>>()
            {
                Data = new List<CotPurchaseOrderMaster>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<CotPurchaseOrderMasterRequest>(req)!=req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<CotPurchaseOrderMaster>>>(result);
                }
                // The same two request values used by the detail endpoint filter this query, so a
                // caller can ask both endpoints for a matching branch and date.
                result = new JalvaRen.Middleware.Data.PDA.CotPurchaseOrderMaster().GetList(req.branch_no, req.approve_date);
                return Result<ReturnModel<List<CotPurchaseOrderMaster>>>(result);
            }
            catch (Exception ex)
            {
                // The model passed by reference is the one result held when the exception
                // occurred, which is the empty-list model when the query itself threw.
                ResultException<List<CotPurchaseOrderMaster>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<CotPurchaseOrderMaster>>>(result);
            }


        }
    }
}
