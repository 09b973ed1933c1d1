/*
 * Each public method is a request handler that returns a System.IO.Stream and follows the same two
 * steps. First it builds an AuthorityVerificationReq from the request's AccessToken and passes it
 * to the inherited ValidateAccessToken. If the returned StatusNo is anything other than "-100" or
 * "-15", the method returns that validation result and stops. Otherwise it passes the unchanged
 * request to a matching Core singleton: GetList for lookups, Upload for approvals and inserts.
 * Both the rejection and the Core result go through the inherited Result, so callers always
 * receive a ReturnModel envelope. The methods share no state in this file, and validation always
 * runs before the Core call.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
    public partial class CommonLoaclBLL : AccessTokenBaseBLL
    {
        /// <summary>
        /// 获取调拨配送单据,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrDsSheetList(MaPrDsSheetListReq req)
        {
            // Only the token is copied into the verification request. Nothing checks req for null,
            // so a null req throws NullReferenceException here, before any status is examined.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            // The gate lets exactly two codes through. With StatusNo "-15", the first inequality
            // is true and the second is false, so the AND is false and the Core call runs. With
            // StatusNo "0", both are true and the method returns early. A null StatusNo differs
            // from both strings, so it also returns early.
            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                // The caller receives the validator's own ReturnModel unchanged, so its StatusNo
                // reaches the client and the Core class is never called.
                return base.Result(accessTokenResult);
            }

            // GetList receives the original request, including its AccessToken, and returns a
            // typed list of MaPrDsSheetListResp wrapped in ReturnModel.
            ReturnModel<List<MaPrDsSheetListResp>> resp = MaPrDsSheetListCore.Instance.GetList(req);

            // Result is called with ReturnModel<object> on the rejection path and
            // ReturnModel<List<...>> here, so the same method converts both outcomes into the
            // returned stream.
            return base.Result(resp);

        }

        /// <summary>
        /// 获取调拨配送单信息,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryMaster(MaPrGetDeliveryMasterReq req)
        {
            // Same gate as above. Nothing after the check looks at the token again in this method,
            // so the Core call must stay below it.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            // The rejection codes and pass-through codes match every other method in this class.
            // Changing the accepted set here alone would make this endpoint behave differently
            // from its siblings.
            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // Unlike most GetList calls in this class, this one is typed as a list of
            // MaPrGetDeliveryMasterResp rather than an untyped object.
            ReturnModel<List<MaPrGetDeliveryMasterResp>> resp = MaPrGetDeliveryMasterCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 获取采购单据,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetPurchaseOrderOrilist(MaPrGetPurchaseOrderOrilistReq req)
        {
            // Validation is synchronous and completes before the request reaches
            // MaPrGetPurchaseOrderOrilistCore.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The payload is typed as object, so the shape of the data inside the ReturnModel is
            // decided entirely by the Core class. Result must be able to handle whatever it
            // returns.
            ReturnModel<object> resp = MaPrGetPurchaseOrderOrilistCore.Instance.GetList(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 审核请购单,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrApproveRequest(MaPrApproveRequestReq req)
        {
            // An approval goes through the same token check as the lookups. A rejected token means
            // Upload is never reached and nothing is submitted.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // Upload returns ReturnModel<string>, so the success payload is a single string rather
            // than a record or list.
            ReturnModel<string> resp = MaPrApproveRequestCore.Instance.Upload(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 收退货单查询,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetReceivingReturnList(MaPrGetReceivingReturnListReq req)
        {
            // Token validation is rebuilt from scratch on every call. No validation result is
            // cached between requests in this class.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // An untyped object result, like the purchase-order list. The response structure comes
            // from MaPrGetReceivingReturnListCore.
            ReturnModel<object> resp = MaPrGetReceivingReturnListCore.Instance.GetList(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 收退货单详细信息查询,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetReceivingReturnInfo(MaPrGetReceivingReturnInfoReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // This is a detail lookup, yet the Core method is still named GetList and its result
            // is still typed as object.
            ReturnModel<object> resp = MaPrGetReceivingReturnInfoCore.Instance.GetList(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 提交退货单,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrInsertReceivingReturn(MaPrInsertReceivingReturnReq req)
        {
            // An insert is gated like every other method. Only "-100" or "-15" lets the new record
            // reach Upload.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // Upload returns a dedicated MaPrInsertReceivingReturnResp instead of a string, so the
            // created record's details can come back in one object.
            ReturnModel<MaPrInsertReceivingReturnResp> resp = MaPrInsertReceivingReturnCore.Instance.Upload(req);

            return base.Result(resp);

        }

        /// <summary>
        ///  获取采购单明细,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req)
        {
            // Same token gate. The request object is passed on untouched after validation.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The result is a typed list of MaPrGetPurchaseOrderInfoResp, which contrasts with the
            // untyped result of the purchase-order list lookup above.
            ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> resp = MaPrGetPurchaseOrderInfoCore.Instance.GetList(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 提交转出单,2015/3/30
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrInsertTransferOut(MaPrInsertTransferOutReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                // With no blank line before the Core call, the early return and the Upload sit
                // directly together. The order still matters: the insert must not run for an
                // unaccepted status.
                return base.Result(accessTokenResult);
            }
            // The insert's outcome is a single MaPrInsertTransferOutResp object, built by the Core
            // class from the request.
            ReturnModel<MaPrInsertTransferOutResp> resp = MaPrInsertTransferOutCore.Instance.Upload(req);
            return base.Result(resp);
        }

        /// <summary>
        /// 请购查询,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetRequestOrilist(MaPrGetRequestOrilistReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The result is untyped. Its contents are whatever MaPrGetRequestOrilistCore places in
            // the ReturnModel.
            ReturnModel<object> resp = MaPrGetRequestOrilistCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 调拨配送单查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryList(MaPrGetDeliveryListReq req)
        {
            // This method is gated the same way as the others in the class.
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // MaPrGetDeliveryListCore returns an object payload, so this endpoint's success body
            // has no compile-time type in this layer.
            ReturnModel<object> resp = MaPrGetDeliveryListCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 获取调拨配送单信息,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryInfo(MaPrGetDeliveryInfoReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // Also typed as object, unlike MaPrGetDeliveryMaster, which returns a typed list of
            // MaPrGetDeliveryMasterResp.
            ReturnModel<object> resp = MaPrGetDeliveryInfoCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 获取收货单明细,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetReceivingNoteOriinfo(MaPrGetReceivingNoteOriinfoReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The result is a typed list of MaPrGetReceivingNoteOriinfoResp. An empty list still
            // passes through Result inside the same envelope.
            ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> resp = MaPrGetReceivingNoteOriinfoCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 收货单查询,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetReceivingNoteOrilist(MaPrGetReceivingNoteOrilistReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // An untyped object result from MaPrGetReceivingNoteOrilistCore.
            ReturnModel<object> resp = MaPrGetReceivingNoteOrilistCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 审核收货单,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrApproveReceivingNote(MaPrApproveReceivingNoteReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // Approval returns a string payload inside ReturnModel, the same shape as the other
            // approve methods in this class.
            ReturnModel<string> resp = MaPrApproveReceivingNoteCore.Instance.Upload(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 审核收退货单,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrApproveReceivingReturn(MaPrApproveReceivingReturnReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // A string result again. The caller distinguishes success from failure by the
            // ReturnModel's status rather than by the payload type.
            ReturnModel<string> resp = MaPrApproveReceivingReturnCore.Instance.Upload(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 审核调拨配送单,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrApproveDelivery(MaPrApproveDeliveryReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                // The early return comes directly before the Upload call, so an unaccepted status
                // leaves the delivery approval unsubmitted.
                return base.Result(accessTokenResult);
            }
            ReturnModel<string> resp = MaPrApproveDeliveryCore.Instance.Upload(req);
            return base.Result(resp);
        }

        /// <summary>
        /// 获取调拨配送单明细,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryOrilist(MaPrGetDeliveryOrilistReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // An object-typed result from MaPrGetDeliveryOrilistCore, passed straight to Result.
            ReturnModel<object> resp = MaPrGetDeliveryOrilistCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 调拨配送单单据明细查询,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryReceivingInfo(MaPrGetDeliveryReceivingInfoReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The result is a typed list of MaPrGetDeliveryReceivingInfoResp.
            ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> resp = MaPrGetDeliveryReceivingInfoCore.Instance.GetList(req);

            return base.Result(resp);

        }

        /// <summary>
        /// 获取调拨配送收货单信息,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetDeliveryReceivingList(MaPrGetDeliveryReceivingListReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // An object-typed result, whose shape is determined by
            // MaPrGetDeliveryReceivingListCore.
            ReturnModel<object> resp = MaPrGetDeliveryReceivingListCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 调拨配送收货单审核,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrApproveDeliveryReceiving(MaPrApproveDeliveryReceivingReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // A string-typed approval result from MaPrApproveDeliveryReceivingCore.
            ReturnModel<string> resp = MaPrApproveDeliveryReceivingCore.Instance.Upload(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 调拨配送收货单新增,2015/3/31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrInsertDeliveryReceiving(MaPrInsertDeliveryReceivingReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The insert returns a single MaPrInsertDeliveryReceivingResp, matching the other
            // insert methods, which return one dedicated response object.
            ReturnModel<MaPrInsertDeliveryReceivingResp> resp = MaPrInsertDeliveryReceivingCore.Instance.Upload(req);
            return base.Result(resp);
        }

        /// <summary>
        /// 错误原因初始化,2015/4/1
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetCheckInit(MaPrGetCheckInitReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // This call still goes through token validation and passes the full request to
            // GetList. The result is a typed list of MaPrGetCheckInitResp.
            ReturnModel<List<MaPrGetCheckInitResp>> resp = MaPrGetCheckInitCore.Instance.GetList(req);

            return base.Result(resp);
        }

        /// <summary>
        /// 获取转出单信息,2015/4/02
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream MaPrGetTransferoutInfo(MaPrGetTransferoutInfoReq req)
        {
            ReturnModel<object> accessTokenResult = base.ValidateAccessToken(new AuthorityVerificationReq()
            {
                AccessToken = req.AccessToken
            });

            if (accessTokenResult.StatusNo != "-100" && accessTokenResult.StatusNo != "-15")
            {
                return base.Result(accessTokenResult);
            }

            // The last lookup returns a typed list of MaPrGetTransferoutInfoResp. Like every
            // method here, it reaches this line only after the token gate has passed.
            ReturnModel<List<MaPrGetTransferoutInfoResp>> resp = MaPrGetTransferoutInfoCore.Instance.GetList(req);

            return base.Result(resp);
        }
    }
}
