/*
 * Serves PDA info lists after checking the request signature. ValidateSig computes a signature
 * from the request, and the result must equal req.sig. If it does not, a failed envelope with the
 * signature-error message is returned and the data layer is never called. On a match, the PdaInfo
 * data class supplies the whole envelope.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PdaInfoRemote : AccessTokenBaseBLL
    {
        public Stream GetList(PdaInfoRequest req)
        {
            var model = new ReturnModel<List<PdaInfoResponse>>() {Data = new List<PdaInfoResponse>()};
            try
            {
                if (EncryptHelper.ValidateSig<PdaInfoRequest>(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return Result(model);
                }

                // The data layer's ReturnModel replaces the prepared empty one, so its Success,
                // Message and Data reach the client unchanged.
                model = new PdaInfo().GetList();
                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }

        public Stream GetList2(PdaInfoRequest2 req)
        {
            ReturnModel<List<PdaInfoResponse>> model = new ReturnModel<List<PdaInfoResponse>>() { Data = new List<PdaInfoResponse>() };
            try
            {
                if (EncryptHelper.ValidateSig<PdaInfoRequest2>(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return Result(model);
                }

                // row_version from the request is passed through to the data layer; GetList sends
                // no such value.
                model = new PdaInfo().GetList2(req.row_version);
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
