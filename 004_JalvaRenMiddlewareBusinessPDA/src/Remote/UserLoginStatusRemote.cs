/*
 * Relays three user-session operations to remote request classes of the same names: logging a user
 * out, listing online users, and forcing users offline. Each method first compares req.sig with
 * EncryptHelper.ValidateSig over the request and, on a mismatch, returns a ReturnModel with
 * Success false. On a match it builds the request class with the branchKey inherited from BaseBLL
 * and calls GetBossData. The reply string is returned unchanged as UTF-8 bytes in a MemoryStream.
 * Success replies and failure replies can therefore differ in shape.
 */
using System.IO;
using System.Text;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System;

using System.Reflection;
using JalvaRen.Middleware.Data.PDA.HttpRequest;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class UserLoginStatusRemote : BaseBLL
    {
        /// <summary>
        /// 用户退出登录接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UserOffline(UserLoginStatusRequest req)
        {
            // result serves only the signature-failure and exception paths; a successful call
            // never touches it.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };

            try
            {
               if (req.sig != EncryptHelper.ValidateSig<UserLoginStatusRequest>(req))
               {
                   result.Message = "签名错误";
                   result.Success = false;
                   return this.Result(result);
               }
               // Because this name follows new, it resolves to the request type from
               // Data.PDA.HttpRequest, not to this method of the same name.
               string result1 = new UserOffline(base.branchKey).GetBossData<UserLoginStatusRequest>(req);
                return new MemoryStream(Encoding.UTF8.GetBytes(result1));
                    }
            catch (Exception ex)
            {
                // Errors from building the request or from GetBossData become a ReturnModel,
                // unlike the raw string of a success.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }

        /// <summary>
        /// 获取在线用户列表接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };

            try
            {
                if (req.sig != EncryptHelper.ValidateSig<UserOnlineStatusRequest1>(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return this.Result(result);
                }
                // As in UserOffline, the type GetOnlineUserList is meant here, and its reply
                // string is encoded as UTF-8 without parsing.
                string result2 = new GetOnlineUserList(base.branchKey).GetBossData<UserOnlineStatusRequest1>(req);
                return new MemoryStream(Encoding.UTF8.GetBytes(result2));
                
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }
        /// <summary>
        /// 强制下线在线用户列表接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };

            try
            {
                // The signature is computed over ApiAccessTokenRequest, the same type that is then
                // forwarded.
                if (req.sig != EncryptHelper.ValidateSig<ApiAccessTokenRequest>(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return this.Result(result);
                }
                // The ForceUserOffline request type carries out the call; its reply passes through
                // unchanged.
                string result2 = new ForceUserOffline(base.branchKey).GetBossData<ApiAccessTokenRequest>(req);
                return new MemoryStream(Encoding.UTF8.GetBytes(result2));

            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }
    }
}
