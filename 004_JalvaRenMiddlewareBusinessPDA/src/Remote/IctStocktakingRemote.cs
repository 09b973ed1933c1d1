/*
 * Uploads a stocktaking sheet. After the signature check, master rows for the sheet number are
 * deleted and the uploaded master inserted, and details are replaced the same way when supplied.
 * The master data object's Process then runs with the sheet number, and its model is streamed
 * back. Exceptions turn into a failed model.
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
    /// 盘点单
    /// </summary>
    public class IctStocktakingRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctStocktaking/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctStocktakingRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // The request is rejected unless ValidateSig's result equals the client's sig.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //盘点单：先删除后新增
                new IctStocktakingMaster().Delete(req.master.sheet_no, "ic_t_stocktaking_master");
                // Deleting before inserting keeps one master row per sheet number across repeated
                // uploads.
                new IctStocktakingMaster().Insert(req.master);
                //盘点单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // A null or empty detail list skips this step, leaving stored details for the
                    // sheet untouched.
                    new IctStocktakingDetail().Delete(req.master.sheet_no, "ic_t_stocktaking_detail");
                    foreach (var item in req.detail)
                        new IctStocktakingDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctStocktakingMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                // ret is passed by reference with the class and method names so the handler can
                // fill in the failure.
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // Returns the model from Process once the master and detail writes have finished.
            return this.Result(ret);
        }
    }
}
