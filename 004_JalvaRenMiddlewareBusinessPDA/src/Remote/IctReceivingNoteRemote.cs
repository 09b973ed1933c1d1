/*
 * Uploads a receiving note sheet. It checks the signature, deletes the stored master row for the
 * sheet number, inserts the uploaded master and, when details are present, replaces the detail
 * rows. Process on the master data object then receives the sheet number, and its model is
 * returned as the response stream. Failures are caught and reported as a failed model.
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
    /// 收货单
    /// </summary>
    public class IctReceivingNoteRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctReceivingNote/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctReceivingNoteRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // ValidateSig's result must match the client's sig. A null req or master throws
                // inside the try and reaches the catch.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //收货通知单：先删除后新增
                new IctReceivingNoteMaster().Delete(req.master.sheet_no, "ic_t_receiving_note_master");
                // Because the delete ran first, re-uploading one sheet number does not duplicate
                // its master row.
                new IctReceivingNoteMaster().Insert(req.master);
                //收货通知单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // Only runs for a non-empty detail list, so an upload without details keeps
                    // the previously stored ones.
                    new IctReceivingNoteDetail().Delete(req.master.sheet_no, "ic_t_receiving_note_detail");
                    foreach (var item in req.detail)
                        new IctReceivingNoteDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctReceivingNoteMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // Success returns whatever model Process produced for this sheet.
            return this.Result(ret);
        }
    }
}
