/*
 * Answers version-stamp queries for tables named in the request. GetRowVersion returns a single
 * stamp as a string, and GetRowVersion2 returns a list of DownStampsResponse entries. Both verify
 * the signature, create a fresh DownStamp data object per call and serialize the resulting model
 * into the response stream. Neither keeps state between calls.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi.Attribute;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 下载版本戳
    /// </summary>
    public class DownStampRemote : BaseBLL
    {
        /// <summary>
        /// 获取表的行版本
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/DownStamp/GetRowVersion", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetRowVersion(DownStampRequset req)
        {
            // "-1" is the stamp a client receives when the signature is rejected, since ret is
            // replaced only once GetDownStamp returns.
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = "-1"
            };
            try
            {
                // The value ValidateSig computes from the request must equal the client's sig
                // before any lookup runs.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // Only TableName from the request reaches the data object.
                ret = new DownStamp().GetDownStamp(req.TableName);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // The success path writes the model returned by GetDownStamp.
            return this.Result(ret);
        }

        /// <summary>
        /// 获取表的行版本列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/DownStamp/GetRowVersion2", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetRowVersion2(DownStampRequset2 req)
        {
            // The list starts empty, so a rejected request still yields an array in Data.
            ReturnModel<System.Collections.Generic.List<DownStampsResponse>> ret = new ReturnModel<System.Collections.Generic.List<DownStampsResponse>>()
            {
                Data = new System.Collections.Generic.List<DownStampsResponse>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // Also takes only TableName, here from a DownStampRequset2. The list model from
                // GetDownStampsList replaces the default.
                ret = new DownStamp().GetDownStampsList(req.TableName);
            }
            catch (Exception ex)
            {
                // ret goes by reference with the class and method names, so the handler records
                // the failure in the model that is returned.
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            return this.Result(ret);
        }
    }
}
