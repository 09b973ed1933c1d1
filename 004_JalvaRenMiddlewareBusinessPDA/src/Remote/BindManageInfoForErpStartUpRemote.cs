/*
 * Fetches bind-management user data for an ERP start-up call and returns the ReturnModel object
 * itself rather than a stream. After the signature check, the request goes to
 * BindManageInfoForErpStartUp through GetBossData2, which is typed to produce a ReturnModel of
 * BindManageInfoForErpStartUpResponse directly.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 绑定管理信息
    /// </summary>
    public class BindManageInfoForErpStartUpRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 获取绑定的用户
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<BindManageInfoForErpStartUpResponse> GetBindManageInfoForErpStartUp(BindManageInfoForErpStartUpRequest req)
        {
            var result = new ReturnModel<BindManageInfoForErpStartUpResponse>() { Data = new BindManageInfoForErpStartUpResponse() };
            try
            {
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    // The model is returned unserialized, so turning it into a response is left to
                    // the caller.
                    return result;
                }
                // The caller is built with an empty string rather than branchKey. The generic
                // arguments fix the request type and the response type that the reply is mapped
                // to.
                result = new BindManageInfoForErpStartUp("").GetBossData2<BindManageInfoForErpStartUpRequest, BindManageInfoForErpStartUpResponse>(req);

                return result;
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
        
    }


    /// <summary>
    /// 管理绑定信息
    /// </summary>
   public class BindManageInfoForErpStartUpResponse
    {
        public string UserNo { get; set; }
        public string Password { get; set; }
    }
}
