/*
 * Exposes the stock-movement, stocktaking, barcode-printing, member-history and split-item
 * operations of the partial class as Stream-returning endpoints. Every public method here follows
 * one pattern: it checks the request's AccessToken through the inherited ValidateAccessToken,
 * continues only when the returned StatusNo is "-100" or "-15", and otherwise returns the
 * validation model itself. A passing request goes to the singleton Instance of a matching Core
 * class, GetList for queries and Upload for submissions. The Core's result is passed through the
 * inherited Result into the Stream. This file holds no state of its own, and the token check must
 * run before any Core call.
 */
using System.IO;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
    /// <summary>
    /// 公共基础功能业务操作
    /// </summary>
    public partial class CommonLoaclBLL : AccessTokenBaseBLL
    {
        #region 店仓互转


        /// <summary>
        /// 店仓互转出库单查询
        /// </summary>
        public Stream MaPrGetTransferoutList(MaPrGetTransferoutListReq req)
        {
            #region token验证

            // Only the token is copied into the verification request, so the check depends on
            // AccessToken alone and not on any other field of the query.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            // StatusNo is compared as text against the string form of the two codes, so it must
            // hold exactly "-100" or "-15" to pass; for example "-15" continues to the query,
            // while "0" or a null StatusNo takes the early return.
            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                // A rejected token returns the validation model itself through Result, so the
                // caller receives the check's status rather than list data, and no Core work is
                // done.
                return Result(returnModel);
            }

            #endregion

            // The whole request, token included, goes to the Core singleton, which builds the
            // outbound transfer list.
            var data = MaPrGetTransferoutListCore.Instance.GetList(req);

            // The query result is wrapped by the same Result used for the rejection path, so both
            // outcomes reach the caller as a Stream.
            return Result(data);
        }

        /// <summary>
        /// 店仓互转原始单查询
        /// </summary>
        public Stream MaPrGetTransferoutOrilist(MaPrGetTransferoutOrilistReq req)
        {
            #region token验证

            // The same token gate as the outbound list query runs before original-document lookup.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Original documents come from a separate Core class from the outbound list, though
            // both go through GetList with their own request type.
            var data = MaPrGetTransferoutOrilistCore.Instance.GetList(req);

            return Result(data);
        }
        /// <summary>
        /// 确认提交线上店仓互转
        /// </summary>
        public Stream MaPrApproveTransferout(MaPrApproveTransferoutReq req)
        {
            #region token验证

            // Approval modifies data, so the token gate must run before the Upload below; moving
            // it after would submit before authorization is known.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Upload, not GetList, is used because this call submits the online transfer for
            // confirmation.
            var data = MaPrApproveTransferoutCore.Instance.Upload(req);

            return Result(data);
        }

        #endregion

        #region 盘点


        /// <summary>
        /// 盘点提交 新增盘点盒商品明细
        /// </summary>
        public Stream MaPrInsertStocktaking(MaPrInsertStocktakingReq req)
        {
            #region token验证

            // The token gate runs before the stocktaking box item details are written.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Upload sends the counted box items; a rejected token returns early and so writes
            // nothing.
            var data = MaPrInsertStocktakingCore.Instance.Upload(req);

            return Result(data);
        }

        /// <summary>
        /// 盘点查询
        /// </summary>
        public Stream MaPrGetStocktakingInfo(MaPrGetStocktakingInfoReq req)
        {
            #region token验证

            // Only "-100" and "-15" allow the stocktaking detail query to proceed.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // The detail query and the document list query below use different Core classes and
            // request types.
            var data = MaPrGetStocktakingInfoCore.Instance.GetList(req);

            return Result(data);
        }
        /// <summary>
        /// 盘点单据查询
        /// </summary>
        public Stream MaPrGetStocktakingList(MaPrGetStocktakingListReq req)
        {
            #region token验证

            // The same two-code gate applies to the stocktaking document list.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns the list of stocktaking documents through GetList.
            var data = MaPrGetStocktakingListCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion

        #region 门店到门店调拨

        /// <summary>
        /// 门店到门店调拨 提交  新增调拨盒商品明细
        /// </summary>
        public Stream MaPrInsertTransferIn(MaPrInsertTransferInReq req)
        {
            #region token验证

            // The token gate precedes insertion of store-to-store transfer box items.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Submits transfer item details through Upload; approval is a separate call,
            // MaPrApproveTransferin.
            var data = MaPrInsertTransferInCore.Instance.Upload(req);

            return Result(data);
        }

        /// <summary>
        /// 门店到门店调拨查询
        /// </summary>
        public Stream MaPrGetTransferinInfo(MaPrGetTransferinInfoReq req)
        {
            #region token验证

            // The same token gate applies to the store-to-store transfer detail query.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Reads transfer details for the request's parameters through GetList.
            var data = MaPrGetTransferinInfoCore.Instance.GetList(req);

            return Result(data);
        }


        /// <summary>
        /// 门店到门店调拨单据查询
        /// </summary>
        public Stream MaPrGetTransferinList(MaPrGetTransferinListReq req)
        {
            #region token验证

            // The transfer document list query is gated like every other endpoint here.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns the store-to-store transfer document list.
            var data = MaPrGetTransferinListCore.Instance.GetList(req);

            return Result(data);
        }
        /// <summary>
        /// 确认提交线上门店到门店调拨
        /// </summary>
        public Stream MaPrApproveTransferin(MaPrApproveTransferinReq req)
        {
            #region token验证

            // Approval of an online store-to-store transfer needs a passing token before anything
            // is submitted.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Confirms the transfer through Upload, mirroring MaPrApproveTransferout for
            // store-warehouse transfers.
            var data = MaPrApproveTransferinCore.Instance.Upload(req);

            return Result(data);
        }
        #endregion


        #region 快速盘点

        /// <summary>
        /// 快速盘点查询
        /// </summary>
        public Stream MaPrGetFaststocktakingInfo(MaPrGetFaststocktakingInfoReq req)
        {
            #region token验证

            // Fast stocktaking queries use the same gate as regular stocktaking.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Fast stocktaking has its own Core classes, separate from the regular stocktaking
            // ones.
            var data = MaPrGetFaststocktakingInfoCore.Instance.GetList(req);

            return Result(data);
        }

        /// <summary>
        /// 快速盘点单据查询
        /// </summary>
        public Stream MaPrGetFaststocktakingList(MaPrGetFaststocktakingListReq req)
        {
            #region token验证

            // The same token gate applies to the fast stocktaking document list.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns fast stocktaking documents through GetList.
            var data = MaPrGetFaststocktakingListCore.Instance.GetList(req);

            return Result(data);
        }
        /// <summary>
        /// 盘点提交 新增快速盘点盒商品明细
        /// </summary>
        public Stream MaPrInsertFastStocktaking(MaPrInsertFastStocktakingReq req)
        {
            #region token验证

            // The token gate runs before fast stocktaking box items are inserted.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Inserts fast stocktaking items; final submission goes through
            // MaPrApproveFastStocktaking.
            var data = MaPrInsertFastStocktakingCore.Instance.Upload(req);

            return Result(data);
        }
        #endregion


        #region 供应商商品列表查询

        /// <summary>
        /// 供应商商品列表查询
        /// </summary>
        public Stream MaPrGetSupplierListQuery(MaPrGetSupplierListQueryReq req)
        {
            #region token验证

            // The supplier item list query requires the same passing status codes.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns the supplier item list through GetList.
            var data = MaPrGetSupplierListQueryCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion
        #region 打印条码

        /// <summary>
        /// 打印条码查询
        /// </summary>
        public Stream MaPrGetPrintCodeInfo(MaPrGetPrintCodeInfoReq req)
        {
            #region token验证

            // The barcode print detail query is gated like the others.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Reads barcode print details through GetList.
            var data = MaPrGetPrintCodeInfoCore.Instance.GetList(req);

            return Result(data);
        }

        /// <summary>
        /// 条码单据查询
        /// </summary>
        public Stream MaPrGetPrintCodeList(MaPrGetPrintCodeListReq req)
        {
            #region token验证

            // The same token gate applies to the barcode document list.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns barcode print documents.
            var data = MaPrGetPrintCodeListCore.Instance.GetList(req);

            return Result(data);
        }
        /// <summary>
        /// 新增打印条码
        /// </summary>
        public Stream MaPrInsertPrintCode(MaPrInsertPrintCodeReq req)
        {
            #region token验证

            // The token check must pass before a new print barcode record is uploaded.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Adds the barcode print entries through Upload.
            var data = MaPrInsertPrintCodeCore.Instance.Upload(req);

            return Result(data);
        }

        /// <summary>
        /// 依据单据编码查询明细
        /// </summary>
        public Stream MaPrGetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            #region token验证

            // The document-code detail lookup also requires a passing token.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Fetches item details for the document code in the request.
            var data = MaPrGetPosItemDetailCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion

        #region 快速盘点提交
        /// <summary>
        /// 快速盘点提交
        /// </summary>
        public Stream MaPrApproveFastStocktaking(MaPrApproveFastStocktakingReq req)
        {
            #region token验证

            // Final fast stocktaking submission is gated before any upload.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Submits the fast stocktaking through Upload after items were added by
            // MaPrInsertFastStocktaking.
            var data = MaPrApproveFastStocktakingCore.Instance.Upload(req);

            return Result(data);
        }
        #endregion


        #region 上报门店拆零报备商品明细
        /// <summary>
        /// 上报门店拆零报备商品明细
        /// </summary>
        public Stream MaPrReportItemspec(MaPrReportItemspecReq req)
        {
            #region token验证

            // The same two-code gate applies to split-item reporting.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // This report is routed through the Core's GetList, not Upload, so its result is
            // handled like a query result.
            var data = MaPrReportItemspecCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion

        #region 依据会员查询历史购物
        /// <summary>
        /// 依据会员查询历史购物
        /// </summary>
        public Stream MaPrGetPosVipDetail(MaPrGetPosVipDetailReq req)
        {
            #region token验证

            // The member purchase history lookup requires a passing token like every other
            // endpoint.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Returns the member's past purchases through GetList.
            var data = MaPrGetPosVipDetailCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion

        #region 上传商品拆零
        /// <summary>
        /// 上传商品拆零
        /// </summary>
        public Stream MaPrReportIteminfo(MaPrReportIteminfoReq req)
        {
            #region token验证

            // The split-item upload is gated by the same token check.
            var returnModel = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (!(returnModel.StatusNo == (-100).ToString() || returnModel.StatusNo == (-15).ToString()))
            {
                return Result(returnModel);
            }

            #endregion

            // Like MaPrReportItemspec, this upload goes through GetList on its Core class, and its
            // result is wrapped by Result.
            var data = MaPrReportIteminfoCore.Instance.GetList(req);

            return Result(data);
        }
        #endregion
    }
}
