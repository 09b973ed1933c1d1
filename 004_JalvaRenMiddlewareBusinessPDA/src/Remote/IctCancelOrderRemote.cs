/*
 * Uploads a cancel-order sheet. After the signature check it deletes stored master rows by sheet
 * number and inserts the uploaded master, and when details arrive it replaces the detail rows the
 * same way. It then runs Process on the sheet number. The model Process returns is written to the
 * response stream, and any exception becomes a failed model instead.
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
    /// 撤单
    /// </summary>
    public class IctCancelOrderRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctCancelOrder/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctCancelOrderRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // ValidateSig's result must equal the sig sent by the client. A null master throws
                // at the first Delete and is reported by the catch.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //撤单上传：先删除后新增
                new IctCancelOrderMaster().Delete(req.master.sheet_no, "ic_t_cancel_order_master");
                // Insert follows Delete, so a second upload of the same sheet number leaves one
                // master row rather than two.
                new IctCancelOrderMaster().Insert(req.master);
                //撤单上传明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // Details are cleared only when the list has entries, so a null or empty list
                    // keeps the stored details for this sheet.
                    new IctCancelOrderDetail().Delete(req.master.sheet_no, "ic_t_cancel_order_detail");
                    foreach (var item in req.detail)
                        new IctCancelOrderDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctCancelOrderMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // Reached after Process returns, so the client sees its model rather than the
            // empty-string default.
            return this.Result(ret);
        }

    }
}
