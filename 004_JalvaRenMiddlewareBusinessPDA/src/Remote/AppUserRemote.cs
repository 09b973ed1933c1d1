/*
 * Handles PDA user binding calls: unbinding a user and listing the bound users. Both methods
 * follow one pattern: verify the request signature, pass the whole request to an upstream caller
 * built with the inherited branchKey, log, and return the upstream text as a UTF-8 stream. The
 * local ReturnModel is serialized only on a signature failure or an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 用户绑定解绑处理
    /// </summary>
    public class AppUserRemote : BaseBLL
    {
        /// <summary>
        /// 用户解绑
        /// </summary>
        /// <param name="req">请求参数类</param>
        /// <returns></returns>
        public Stream Unbind(UnbindRequest req)
        {
            // Serves as the response only on a signature failure or an exception; the success path
            // returns the upstream string instead.
            var result = new ReturnModel<string>(){  Data = "" };
            try
            {
                // The signature check runs before any upstream call, so a request whose sig does
                // not match never reaches UserUnbind.
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }
                var str = new UserUnbind(branchKey).GetBossData(req);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", $"Unbind,  result:" + JsonConvert.SerializeObject(result));
                // The success response is the upstream text converted to bytes, so its shape is
                // whatever GetBossData returns.
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }

        /// <summary>
        /// 查询绑定用户
        /// </summary>
        /// <param name="req">请求参数类</param>
        /// <returns></returns>
        public Stream GetAppUserList(AppUserRequest req)
        {
            // Typed as a list of UserinfoResponse, so error responses carry an empty list in Data
            // rather than null.
            var result = new ReturnModel<List<UserinfoResponse>>() { Data = new List<UserinfoResponse>() };
            try
            {
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }
                var str = new GetAppUserList(branchKey).GetBossData(req);

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList :", GetType()?.ToString() +
    $"GetAppUserList,  result:" + JsonConvert.SerializeObject(result));

                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception e)
            {
                // ResultException records the exception in result together with this type's name
                // and this method's name, and the model is then serialized as the reply.
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }
       
    }
}
