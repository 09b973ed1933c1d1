/*
 * Returns sales-ticket master records for a branch and approve date once the request signature
 * matches. A mismatch gives a failed envelope with the signature-error message. Otherwise, the
 * SmtSalesTicketOriMaster data class builds the whole envelope returned to the client.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SmtSalesTicketOriMasterRemote : AccessTokenBaseBLL
    {
        public Stream GetList(SmtSalesTicketOriMasterRequest req)
        {
            var model = new ReturnModel<List<SmtSalesTicketOriMasterResponse>>() {Data = new List<SmtSalesTicketOriMasterResponse>()};
            try
            {
                if (EncryptHelper.ValidateSig<SmtSalesTicketOriMasterRequest>(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return Result(model);
                }
                // approve_date and branch_no are handed over unchecked, so empty or null values
                // reach the data layer as they are.
                model = new SmtSalesTicketOriMaster().GetList(req.approve_date,req.branch_no);

                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }
    }
}
