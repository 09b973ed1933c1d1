/*
 * Gates business calls behind an access-token check. ValidateAccessToken rejects a blank token
 * with NoToken, otherwise asks AccessTokenValidateDI. It returns that result unchanged only when
 * the status is AccessTokenEx or GotoRemote, which callers treat as permission to go on; any other
 * status becomes a failure with Data cleared. DWTCommonFunWithValidateAccessToken runs this check
 * only for the "Local" connection type, then calls the supplied delegate and reshapes its return
 * value into a ReturnModel<object>.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Base
{
    public class AccessTokenBaseBLL : BaseBLL
    {

        public ReturnModel<object> ValidateAccessToken(AuthorityVerificationReq req)
        {

            // A blank token is rejected before any remote validation call is made.
            if (string.IsNullOrWhiteSpace(req.AccessToken))
            {
                return new ReturnModel<object>
                {
                    Success = false,
                    StatusNo = ((int)StatusNo.NoToken).ToString(),
                    Message = "access_token is IsNullOrWhiteSpace",
                    Data = null,
                    ExtInfo = null,

                };
            }

            var result = AccessTokenValidateDI.Instance.GetBossData<AuthorityVerificationReq, object>(req);
            // The nested conditions mean "neither AccessTokenEx nor GotoRemote"; only those two
            // statuses reach the final return.
            if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
            {
                if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                {
                    return new ReturnModel<object>
                    {
                        Success = false,
                        StatusNo = result.StatusNo,
                        Message = result.Message,
                        Data = null,
                        ExtInfo = null
                    };
                }
            }
            return result;
        }

        /// <summary>
        /// 公共接口 应用层 应用层先验证Token  再去跳转中台
        /// </summary>
        public ReturnModel<object> DWTCommonFunWithValidateAccessToken(Func<BaseReq, object> fun, BaseReq req, string connectionType, string funcName)
        {

            // Only the exact string "Local" triggers validation; "Remote" or any other value skips
            // the token check entirely.
            if (connectionType == "Local")
            {
                var result = ValidateAccessToken(new AuthorityVerificationReq
                {
                    AccessToken = req.AccessToken
                });
                if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
                {
                    if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                    {
                        return result;
                    }
                }
            }
            var rm = new ReturnModel<object>();
            try
            {
                // If fun returns null, resp.GetType() throws, and the catch below reports it as
                // ThrowException.
                var resp = fun(req);

                // Type names of generics omit their arguments ("ReturnModel`1"), so this branch
                // matches a ReturnModel of any T, not just ReturnModel<object>.
                if (resp.GetType().Name == typeof(ReturnModel<object>).Name)
                {
                    if (resp.GetType() == typeof(ReturnModel<object>))
                    {
                        // 第一种类型 :如果返回ReturmModel<object> 则类型正确 无需额外操作
                        return ((ReturnModel<object>)resp);
                    }
                    else
                    {
                        // For another ReturnModel<T>, only its Data property is read by reflection
                        // and placed into rm; e.g. a ReturnModel<string> whose Data is "x" yields
                        // rm with Data "x".
                        return rm.SuccessResult2(resp.GetType().GetProperty("Data").GetValue(resp, null));
                    }

                }
                else
                {
                    return rm.SuccessResult2(resp);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, connectionType, ex.Message + " " + ex.StackTrace);
                return rm.CommonResult1(ReturnEnum.ThrowException).CommonResult3(ex.Message);
            }
        }

    }
}
