/*
 * Returns receiving-note master rows for a signed request, in the same way as the detail endpoint.
 * The request's signature is recomputed and compared with req.sig, and only a match reaches the
 * data-layer query keyed by approve_date and branch_no. Success, a rejected signature and an
 * exception all leave through the inherited Result as a Stream.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class IctReceivingNoteMasterOriRemote : AccessTokenBaseBLL
    {
        public Stream GetList(JalvaRen.Middleware.Model.PDA.RequestDTO.IctReceivingNoteMasterOriRequest req)
        {
            // An empty list as the initial Data keeps the rejected and exception responses from
            // carrying null.
            ReturnModel<List<IctReceivingNoteMasterOri>> rtnVal = new ReturnModel<List<IctReceivingNoteMasterOri>>() { 
                Data=new List<IctReceivingNoteMasterOri>()
            };
            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                // A mismatch stops here, before any database access, with Success false.
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }
                // The whole model is swapped for the data layer's result rather than merged into
                // it.
                rtnVal = new JalvaRen.Middleware.Data.PDA.IctReceivingNoteMasterOri().GetList(req.approve_date, req.branch_no);
            }
            catch (Exception ex)
            {
                //异常
                ResultException(ref rtnVal, ex, this.GetType().ToString(),
                    MethodBase.GetCurrentMethod().Name);
                // The exception details are recorded in rtnVal by ResultException before it is
                // serialized.
                return Result(rtnVal);
            }

            return Result(rtnVal);
        }
    }
}
