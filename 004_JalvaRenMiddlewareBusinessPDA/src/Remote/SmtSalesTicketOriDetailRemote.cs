/*
 * Answers a PDA query for return-ticket original details by sign-off date. The request's signature
 * is checked first. Only if it matches is the data-layer SmtSalesTicketOriDetail.GetList run with
 * approve_date and branch_no. Its ReturnModel is handed to the base class Result method to build
 * the response Stream. An exception is folded into the same model by ResultException, so the
 * caller gets an error payload instead of a thrown exception.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using System;
using System.Collections.Generic;
using System.IO;

using System.Reflection;

using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 根据签收日期查询退货单原单
    /// </summary>
    public class SmtSalesTicketOriDetailRemote : AccessTokenBaseBLL
    {
        /// <summary>
        ///  根据签收日期查询退货单原单
        /// </summary>
        /// <returns></returns>
        public Stream GetList(SmtSalesTicketOriDetailRequest req)
        {
            // Starts with an empty list so a signature failure or exception still returns a model
            // whose Data is an empty list rather than null.
            ReturnModel<List<SmtSalesTicketOriDetailResponse>> ret = new ReturnModel<List<SmtSalesTicketOriDetailResponse>>
            {
                Data = new List<SmtSalesTicketOriDetailResponse>()
            };
            try
            {
                // The value computed by EncryptHelper.ValidateSig from the request must equal the
                // sig the client sent. On any mismatch the method returns at once with Success
                // false, and no data is read.
                var sig = EncryptHelper.ValidateSig(req);
                if (sig != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return Result(ret);
                }

                var smtSalesTicketOriDetail = new SmtSalesTicketOriDetail();
                // Replaces the placeholder model entirely, so Success, Message and Data come from
                // the data layer.
                ret = smtSalesTicketOriDetail.GetList(req.approve_date, req.branch_no);

                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }

        }
    }
}
