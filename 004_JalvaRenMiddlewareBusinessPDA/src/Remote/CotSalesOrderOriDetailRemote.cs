/*
 * Serves a signed request for detail rows by branch and approve date. EncryptHelper.ValidateSig
 * derives a value from the request and it is compared with req.sig; only on a match are rows
 * loaded from the data layer. Every outcome (match, mismatch or exception) becomes the Stream that
 * the inherited Result builds, so callers never receive a thrown error.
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
    public class CotSalesOrderOriDetailRemote : AccessTokenBaseBLL
    {
        public Stream GetList(CotSalesOrderOriDetailRequest req)
        {
            // Data starts as an empty list so a signature mismatch answers with an empty list
            // instead of null; a successful lookup replaces this whole object.
            ReturnModel<System.Collections.Generic.List<CotSalesOrderOriDetail>> result = new ReturnModel<System.Collections.Generic.List<CotSalesOrderOriDetail>>()
            {
                Data = new System.Collections.Generic.List<CotSalesOrderOriDetail>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // Arguments go branch_no first, then approve_date.
                result = new JalvaRen.Middleware.Data.PDA.CotSalesOrderOriDetail().GetListByPage(req.branch_no, req.approve_date);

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
