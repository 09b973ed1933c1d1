/*
 * Serves an access-token request for the PDA. It checks the request signature, then forwards the
 * request through GetAccessToken, keyed by the inherited branchKey. The upstream text goes back
 * unchanged as a UTF-8 stream.
 */
using System;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获取Token
    /// </summary>
    public class ApiAccessTokenRemote : BaseBLL
    {
     
        public Stream GetList(ApiAccessTokenRequest req)
        {
            var result = new ReturnModel<string>(){ Data = ""};
            try
            {
                // The request's sig must equal the value ValidateSig computes from the same
                // request; a mismatch stops here with a failed model and no upstream call.
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                var str = new GetAccessToken(branchKey).GetBossData(req);
                // The upstream string is returned as it is and is not wrapped in ReturnModel; only
                // failures are serialized through Result.
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }

       
    }
}
