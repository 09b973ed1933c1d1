/*
 * Routes merchant-assistant requests to per-operation core singletons and turns each core result
 * into a Stream through the Result or ResultNoLog wrappers inherited from AccessTokenBaseBLL.
 * Token issuance, the branch list and the stamp download go straight to their cores. Every other
 * method first copies the request's AccessToken into an AuthorityVerificationReq and calls
 * ValidateAccessToken. A core runs only when that check returns a StatusNo equal to the string
 * form of AccessCode.NO_AUTHOR or AccessCode.TOKEN_ILLEGAL; for any other StatusNo the validation
 * result itself is wrapped and returned. Callers reach these methods through the shared Instance
 * property.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Business.MerchantAssistant.Core;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.Remote.insert;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceModel;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
  public partial class CommonLoaclBLL:AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance; null until the first read of Instance, then holds the object
        /// that every later read returns.
        /// </summary>
        private static CommonLoaclBLL instanse;

        /// <summary>
        /// Lazily created shared object. No method in this part of the class writes an instance
        /// field, so all calls through it reach the same core singletons regardless of which caller
        /// holds it.
        /// </summary>
        public static CommonLoaclBLL Instance
        {
            get
            {
                // Only the first access creates the object; later reads skip this block. The check
                // and the assignment are not wrapped in a lock.
                if (instanse == null)
                {
                    instanse = new CommonLoaclBLL();
                }
                // The same reference is returned on every read after creation.
                return instanse;
            }
        }
        /// <summary>
        /// 获取accesstoke
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetAccessToken(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AccessTokenReq req)
        {
            // No ValidateAccessToken call comes before the core here. The request goes straight to
            // AccessTokenCore, and whatever it returns, success or error, is passed to Result.
            var result = AccessTokenCore.Instance.GetAccessToken(req);
            return Result(result);
        }

        /// <summary>
        /// 按商品查采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemListReq req)
        {
            // Only AccessToken is copied into the new AuthorityVerificationReq, so the check sees
            // nothing else from req. A null req throws a NullReferenceException on this line,
            // before any core is reached.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // The core runs only when StatusNo equals the text of NO_AUTHOR or TOKEN_ILLEGAL. The
            // test is ordinal string equality against the enum's integer rendered with ToString. A
            // StatusNo that is null, padded with spaces, or written with a leading zero matches
            // neither value and takes the early return.
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                // Early exit: the validation object itself becomes the response through Result,
                // and the core is never called.
                return Result(resultAccessToken);
            }
            // Reached only after the gate above; the request is handed to the core unchanged, with
            // the token still inside it.
            var result = MaPrGetItemListCore.Instance.GetList(req);
            // This is one of two methods here that wrap with ResultNoLog instead of Result; the
            // other is MaPrGetItemSupList.
            return ResultNoLog(result);
        }

        /// <summary>
        ///按日期时间查采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesListReq req)
        {
            // This uses the same gate as MaPrGetItemList. After the gate, the two methods differ
            // only in the core called and in the wrapper, which is Result here.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            var result = MaPrGetSalesListCore.Instance.GetList(req);
            // The core's result is wrapped whatever its content; this method does not inspect it.
            return Result(result);
        }

        /// <summary>
        /// 上传采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrInsertTicket(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketReq req)
        {
            // The same token gate guards this upload, so whether MaPrInsertTicketCore.Upload runs
            // depends only on the StatusNo check, not on the ticket data in req.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // Upload is used here instead of GetList; its outcome is passed to Result without
            // being checked.
            var result = MaPrInsertTicketCore.Instance.Upload(req);
            return Result(result);
        }

        /// <summary>
        /// 获取品牌经销商列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetBranchList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListReq req)
        {
            // No token gate: the request reaches the core directly, and this method itself checks
            // nothing before doing so.
            var result = MaPrGetBranchListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按客户查采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetCustomerList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerListReq req)
        {
            // The gate is repeated verbatim in each guarded method. Changing the accepted status
            // codes means editing every copy, or the endpoints will disagree.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // Runs only once StatusNo matches one of the two accepted codes.
            var result = MaPrGetCustomerListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按时间查客户价格调整单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetCustpriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustpriceListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the same pattern as the other time-range queries: the gate comes first, then
            // GetList on the dedicated core.
            var result = MaPrGetCustpriceListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按时间查商品资料20130918
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemInfoExt(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemInfoExtReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // The request object, not a copy of it, is passed to the core after validation.
            var result = MaPrGetItemInfoExtCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按时间查门店资料列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSupplierList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSupplierListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This core's GetList is reached only through the gate above.
            var result = MaPrGetSupplierListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrInsertTicketReturn(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketReturnReq req)
        {
            // The return upload is guarded by the same status comparison as the ticket upload.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the second upload path, parallel to MaPrInsertTicket: the same gate and the
            // same wrapper, but a different core.
            var result = MaPrInsertTicketReturnCore.Instance.Upload(req);
            return Result(result);
        }

        /// <summary>
        ///  获取图片
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetDownStamp(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDownStampReq req)
        {
            // Like MaPrGetBranchList, this method makes no ValidateAccessToken call, so the stamp
            // request reaches the core unconditionally.
            var result = MaPrGetDownStampCore.Instance.GetDownStamp(req);
            return Result(result);
        }

        /// <summary>
        /// 按单号查采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesInfoReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // Lookups by document number use the same GetList entry point as the list queries;
            // only the request type differs.
            var result = MaPrGetSalesInfoCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按单号查订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesOrderInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderInfoReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the order counterpart of MaPrGetSalesInfo and follows the same gate and the
            // same wrapper.
            var result = MaPrGetSalesOrderInfoCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按日期时间查订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesOrderList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This uses the date-range order query; the request passes through unchanged once the
            // gate is met.
            var result = MaPrGetSalesOrderListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按单号查采购退货
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesReturnInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesReturnInfoReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the lookup of returns by document number, behind the shared gate.
            var result = MaPrGetSalesReturnInfoCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 按日期时间查采购退货
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesReturnList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesReturnListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the date-range query for returns; the control flow matches
            // MaPrGetSalesReturnInfo.
            var result = MaPrGetSalesReturnListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 门店资料修改
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrUpdateCustomerInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrUpdateCustomerInfoReq req)
        {
            // This is the third write path, after the two inserts. Customer data is sent to the
            // core only after the status check passes.
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This write path also calls Upload rather than GetList.
            var result = MaPrUpdateCustomerInfoCore.Instance.Upload(req);
            return Result(result);
        }

        /// <summary>
        /// 获取商品条码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemBarcodeList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemBarcodeListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // The barcode list is fetched through GetList once the gate is met.
            var result = MaPrGetItemBarcodeListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 获取商品促销价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemSmPriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemSmPriceListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // The promotion price list uses the same gate-then-GetList sequence.
            var result = MaPrGetItemSmPriceListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 获取商品供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemSupList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemSupListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This calls GetItemSupList rather than GetList. Like MaPrGetItemList, the result then
            // goes through ResultNoLog rather than Result.
            var result = MaPrGetItemSupListCore.Instance.GetItemSupList(req);
            return ResultNoLog(result);
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetSalesDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesDetailReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // The detail query is guarded the same way as the header queries.
            var result = MaPrGetSalesDetailCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 获取门店价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetWarehouseItemPriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetWarehouseItemPriceListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // The store price list is fetched only after validation succeeds by the rule above.
            var result = MaPrGetWarehouseItemPriceListCore.Instance.GetList(req);
            return Result(result);
        }

        /// <summary>
        /// 获取商品包装
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetItemUnitList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // MaPrGetItemUnitListCore serves three entry points in this class. This method and
            // MaPrGetItemUnitListRe take the same MaPrGetItemUnitListReq type.
            var result = MaPrGetItemUnitListCore.Instance.GetItemUnitList(req);
            return Result(result);
        }

        /// <summary>
        /// This has the same request type and gate as MaPrGetItemUnitList; only the core method
        /// differs, so both endpoints treat a token identically.
        /// </summary>
        public Stream MaPrGetItemUnitListRe(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the same core instance as above, but reached through GetItemUnitListRe.
            var result = MaPrGetItemUnitListCore.Instance.GetItemUnitListRe(req);
            return Result(result);
        }

        /// <summary>
        /// This takes GetItemUnitList2Req, named through the using directives rather than fully
        /// qualified like the other request types. It still has to expose AccessToken so the gate
        /// can be built from it.
        /// </summary>
        public Stream MaPrGetItemUnitList2(GetItemUnitList2Req req)
        {
            var resultAccessToken = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (resultAccessToken.StatusNo != ((int)AccessCode.NO_AUTHOR).ToString()
                && resultAccessToken.StatusNo != ((int)AccessCode.TOKEN_ILLEGAL).ToString())
            {
                return Result(resultAccessToken);
            }
            // This is the third entry into MaPrGetItemUnitListCore, reached only after the same
            // StatusNo comparison.
            var result = MaPrGetItemUnitListCore.Instance.GetItemUnitList2(req);
            // Like the other unit-list methods, this wraps with Result rather than ResultNoLog.
            return Result(result);
        }
    }
}
