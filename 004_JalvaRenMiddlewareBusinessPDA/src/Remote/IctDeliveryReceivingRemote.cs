/*
 * Uploads a delivery receiving sheet. The stored master row is deleted by sheet number before the
 * uploaded master is inserted, and when details are present the detail table is cleared and each
 * row inserted. Process then runs with the sheet number. Its model becomes the response stream,
 * while failures at any step become a failed model.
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
    /// 送货单
    /// </summary>
    public class IctDeliveryReceivingRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctDeliveryReceiving/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctDeliveryReceivingRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // A mismatch between ValidateSig's result and the client's sig stops the upload
                // before any delete runs.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //送货单：先删除后新增
                new IctDeliveryReceivingMaster().Delete(req.master.sheet_no, "ic_t_delivery_receiving_master");
                // Delete before Insert keeps a repeated upload of one sheet number from leaving
                // duplicate master rows.
                new IctDeliveryReceivingMaster().Insert(req.master);
                //送货单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // Skipped for a null or empty detail list, in which case stored details for
                    // the sheet stay as they were.
                    new IctDeliveryReceivingDetail().Delete(req.master.sheet_no, "ic_t_delivery_receiving_detail");
                    // Each detail is inserted through a newly created data object.
                    foreach (var item in req.detail)
                        new IctDeliveryReceivingDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctDeliveryReceivingMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // The model returned by Process, not the empty default, is what the client receives
            // here.
            return this.Result(ret);
        }
    }
}
