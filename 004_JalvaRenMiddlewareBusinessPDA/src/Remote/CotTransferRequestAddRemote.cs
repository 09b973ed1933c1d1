/*
 * Accepts a transfer request sheet uploaded as JSON, checks its signature and deletes any stored
 * master row for the same sheet number before inserting the uploaded master. Detail rows are
 * replaced only when details are sent. The sheet number is then handed to the master data object's
 * Process call, and its model becomes the response stream. The class is marked obsolete with the
 * error flag false, so callers still compile and only get a compiler warning.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi.Attribute;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 调拨单
    /// </summary>
    [Obsolete("已经过时", false)]
    public class CotTransferRequestAddRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequestAdd/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(CotTransferRequestAddRequest req)
        {
            // Data starts as an empty string and keeps that value on the signature-failure path,
            // where ret is returned before any data call.
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // The value ValidateSig computes from the request must equal the sig the client
                // sent. A null req or master throws inside the try and is reported by the catch
                // instead.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //调拨单：先删除后新增
                new CotTransferRequestMasterAdd().Delete(req.master.sheet_no, "co_t_transfer_request_master_Add");
                new CotTransferRequestMasterAdd().Insert(req.master);
                //调拨单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // Existing details are deleted only when at least one detail arrives, so an
                    // upload with a null or empty list leaves earlier detail rows for this sheet
                    // in place.
                    new CotTransferRequestDetailAdd().Delete(req.master.sheet_no, "co_t_transfer_request_detail_Add");
                    foreach (var item in req.detail)
                        new CotTransferRequestDetailAdd().Insert(item);
                }

                //调用存储过程处理
                ret = new CotTransferRequestMasterAdd().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // Reached only after Process returns, so the client gets the model Process produced,
            // not the empty default.
            return this.Result(ret);
        }
    }
}
