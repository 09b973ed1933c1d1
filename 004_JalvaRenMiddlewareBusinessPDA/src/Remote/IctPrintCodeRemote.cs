/*
 * Uploads a barcode print sheet. After the signature check the master row for the sheet number is
 * deleted and re-inserted, and the detail table is cleared and refilled when details are supplied.
 * Process is then called with the sheet number, and its model is written to the response stream.
 * Any exception along the way becomes a failed model.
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
    /// 条码打印单
    /// </summary>
    public class IctPrintCodeRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctPrintCode/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctPrintCodeRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // The value computed by ValidateSig must match the client's sig before anything is
                // written.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //条码打印明细单：先删除后新增
                new IctPrintCodeMaster().Delete(req.master.sheet_no, "ic_t_print_code_master");
                // Delete runs first, so a sheet uploaded twice leaves a single master row.
                new IctPrintCodeMaster().Insert(req.master);
                //条码打印明细单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // The detail table is named explicitly. With a null or empty list this step is
                    // skipped and stored details remain.
                    new IctPrintCodeMaster().Delete(req.master.sheet_no, "ic_t_print_code_detail");
                    // A new IctPrintCodeDetail is created for each inserted item.
                    foreach (var item in req.detail)
                        new IctPrintCodeDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctPrintCodeMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // The model Process returned is what the client gets on success.
            return this.Result(ret);
        }
    }
}
