/*
 * Lists delivery detail rows for an approval date and branch. It checks the request signature,
 * queries a fresh data-access object and writes the resulting model to the response stream. Any
 * exception is turned into a failed model.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi.Attribute;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 出货明细
    /// </summary>
    public class IctDeliveryDetailRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 出货明细列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctDeliveryDetail/GetList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetList(IctDeliveryDetailRequest req)
        {
            // An empty list is the default, so a rejected request returns an array rather than
            // null.
            var ret = new ReturnModel<System.Collections.Generic.List<IctDeliveryDetail>>()
            {
                Data = new System.Collections.Generic.List<IctDeliveryDetail>()
            };
            try
            {
                // The value ValidateSig derives from the request must equal the client's sig.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // Naming Data.PDA in full picks the data class over the same-named Model.PDA row
                // type imported above. The returned model replaces ret.
                ret = new JalvaRen.Middleware.Data.PDA.IctDeliveryDetail().GetList(req.approve_date, req.branch_no);
            }
            catch (Exception ex)
            {
                // The handler gets ret by reference along with the class and method names.
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            return this.Result(ret);
        }
    }
}
