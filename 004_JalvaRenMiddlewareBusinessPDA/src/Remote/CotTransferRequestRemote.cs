/*
 * Serves two read-only queries for transfer request sheets, one returning master rows and one
 * returning detail rows, both filtered by the approve_date and branch_no in the request. Each
 * method checks the request signature and asks a freshly created data-access object for the list.
 * It then writes the returned model to the response stream. Exceptions become a failed model
 * instead of leaving the method. The class is marked obsolete as a warning only, and it holds no
 * state between calls.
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
    /// 调拨单--查询船舶订单
    /// </summary>
    [Obsolete("已经过时", false)]
    public class CotTransferRequestRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 船舶订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequest/GetCotTransferMasterList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            // The list starts empty, so a client whose signature is rejected still finds an array
            // in Data rather than null.
            var ret = new ReturnModel<System.Collections.Generic.List<CotTransferRequestMaster>>()
            {
                Data = new System.Collections.Generic.List<CotTransferRequestMaster>()
            };
            try
            {
                // The value computed from the request by ValidateSig must match the client's sig.
                // Otherwise the request fails without touching the database.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // The fully qualified Data.PDA name selects the data-access class, because the
                // imported Model.PDA namespace supplies the same-named row type used in the list.
                // Its result replaces ret wholesale.
                ret = new JalvaRen.Middleware.Data.PDA.CotTransferRequestMaster().GetListByPage(req.approve_date, req.branch_no);
                return this.Result(ret);
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
        }

        /// <summary>
        /// 船舶订单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/CotTransferRequest/GetCotTransferDetailList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            // Same empty-list default as the master query, for the detail row type.
            var ret = new ReturnModel<System.Collections.Generic.List<CotTransferRequestDetail>>()
            {
                Data = new System.Collections.Generic.List<CotTransferRequestDetail>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Message = "签名错误";
                    ret.Success = false;
                    return this.Result(ret);
                }
                // Uses the same approve_date and branch_no pair as the master query. The Data.PDA
                // detail class is again named in full to avoid the Model.PDA row type of the same
                // name.
                ret = new JalvaRen.Middleware.Data.PDA.CotTransferRequestDetail().GetListByPage(req.approve_date, req.branch_no);
                return this.Result(ret);
            }
            catch (Exception ex)
            {
                // Passing ret by reference with the class and method names lets the shared handler
                // record the failure in the model that is then written out.
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return this.Result(ret);
            }
        }

    }
}
