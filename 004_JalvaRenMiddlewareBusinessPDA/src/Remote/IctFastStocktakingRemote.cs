/*
 * Uploads a fast stocktaking sheet. It verifies the signature, deletes and re-inserts the master
 * row by sheet number, and when details arrive deletes the detail table's rows for the sheet and
 * inserts each item. It then calls Process on the master data object with the sheet number and
 * streams back the model it returns. Exceptions become a failed model.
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
    /// 快速盘点单
    /// </summary>
    public class IctFastStocktakingRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/IctFastStocktaking/Upload", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream Upload(IctFastStocktakingRequest req)
        {
            ReturnModel<string> ret = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // ValidateSig's result must equal the sig sent with the request. A null master
                // throws at the Delete below and is handled by the catch.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }

                //快速盘点单：先删除后新增
                new IctFastStocktakingMaster().Delete(req.master.sheet_no, "ic_t_fast_stocktaking_master");
                // Insertion follows deletion, so resending a sheet number replaces its master row.
                new IctFastStocktakingMaster().Insert(req.master);
                //快速盘点单明细：先删除后新增
                if (req.detail != null && req.detail.Count > 0)
                {
                    // The table name passed here is the detail table. Clearing happens only when
                    // the upload carries at least one detail.
                    new IctFastStocktakingMaster().Delete(req.master.sheet_no, "ic_t_fast_stocktaking_detail");
                    // Every detail item gets its own freshly created IctFastStocktakingDetail for
                    // the insert.
                    foreach (var item in req.detail)
                        new IctFastStocktakingDetail().Insert(item);
                }

                //调用存储过程处理
                ret = new IctFastStocktakingMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
            // Returns the model produced by Process once all inserts have completed.
            return this.Result(ret);
        }
    }
}
