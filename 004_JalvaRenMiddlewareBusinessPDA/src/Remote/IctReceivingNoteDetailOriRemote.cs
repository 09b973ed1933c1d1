/*
 * Serves receiving-note detail rows to a caller that signs its request. EncryptHelper recomputes
 * the signature from the request, and the data layer is queried by approve_date and branch_no only
 * when that value equals req.sig. Every outcome goes back through the inherited Result as a
 * Stream: rows, a signature failure or a caught exception.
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
    public class IctReceivingNoteDetailOriRemote : AccessTokenBaseBLL
    {
        public Stream GetList(JalvaRen.Middleware.Model.PDA.RequestDTO.IctReceivingNoteDetailOriRequest req)
        {
            // Data starts as an empty list, so a rejected request carries an empty collection
            // rather than null.
            ReturnModel<List<IctReceivingNoteDetailOri>> rtnVal = new ReturnModel<List<IctReceivingNoteDetailOri>>() { 
               Data=new List<IctReceivingNoteDetailOri>()
            };
            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                // This is an exact, case-sensitive string comparison. On any mismatch the method
                // returns Success false with the signature-error message, and no query runs.
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }

                // The data layer's return model replaces the local one entirely, so Success,
                // Message and Data all come from there.
                rtnVal = new JalvaRen.Middleware.Data.PDA.IctReceivingNoteDetailOri().GetList(req.approve_date, req.branch_no);

            }
            catch (Exception ex)
            {
                //异常
                ResultException(ref rtnVal, ex, this.GetType().ToString(),
                    MethodBase.GetCurrentMethod().Name);
                // ResultException fills rtnVal by reference with the exception, the class name and
                // the method name, and it is then serialized like a normal result.
                return Result(rtnVal);
            }

            return Result(rtnVal);
        }
    }
}
