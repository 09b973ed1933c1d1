/*
 * Exposes the merchant-assistant operations as a WCF service, each returning a Stream built by
 * ResultWithLog. Every operation follows one path. It overwrites MELROVANBranchNo and
 * MELROVANCustId on the request with values from GetBranchNoForDuplex and GetCustIdForDuplex, then
 * records a start time. For most operations it checks req.AccessToken with ValidateAccessToken,
 * then calls the matching CommonBLL.Instance method. GetAccessToken, GetBranchList and
 * GetDownStamp skip the token check. The service is PerSession with ConcurrencyMode.Multiple, so
 * one instance serves a session and its calls may overlap; these methods keep no fields and work
 * only on the request they receive.
 */
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using Newtonsoft.Json;

namespace JalvaRen.WCF.Imp
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, MaxItemsInObjectGraph = int.MaxValue)]
    [GlobalExceptionHandlerBehaviour(typeof(GlobalExceptionHandler))]
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        #region  IMerchantAssistantService

        /// <summary>
        /// One of the three operations that reach the BLL without ValidateAccessToken, so it can be
        /// called with no token in the request; its result is passed to ResultWithLog typed as
        /// object.
        /// </summary>
        public Stream GetAccessToken(AccessTokenReq req)
        {
            // The branch number and customer id sent by the client are discarded and replaced from
            // the base class. Downstream code therefore sees the server-side values. The same req
            // instance is later handed to ResultWithLog, so those values are what gets reported.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // The start time is taken before the BLL call and passed to ResultWithLog with the
            // method name, letting that helper relate the response to when handling began.
            DateTime begin = DateTime.Now;
            // Every operation goes through the same CommonBLL.Instance member, so with
            // ConcurrencyMode.Multiple its methods may be entered by overlapping calls from one
            // session.
            var result = CommonBLL.Instance.GetAccessToken(req);
            // GetCurrentMethod().Name yields the operation name at run time, here GetAccessToken,
            // so renaming a method changes the label passed for logging.
            return ResultWithLog<AccessTokenReq, object>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Branch lookup also runs without a token check; the response is typed as a list of
        /// MaPrGetBranchListResp.
        /// </summary>
        public Stream GetBranchList(MaPrGetBranchListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            var result = CommonBLL.Instance.MaPrGetBranchList(req);
            return ResultWithLog<MaPrGetBranchListReq, List<MaPrGetBranchListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Customer list query guarded by an access-token check; the BLL result is passed on typed
        /// as a DataTable.
        /// </summary>
        public Stream GetCustomerList(MaPrGetCustomerListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            // ValidateAccessToken runs after the request is stamped and timed, so a rejected call
            // is still reported with the overwritten branch and customer values and its start
            // time.
            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                // On failure the validation result itself becomes the response, typed as object,
                // and CommonBLL is never called; a caller with a bad token gets the validation
                // outcome instead of data.
                return ResultWithLog<MaPrGetCustomerListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            // Reached only when accessTokenResult.Success is true.
            var result = CommonBLL.Instance.MaPrGetCustomerList(req);
            return ResultWithLog<MaPrGetCustomerListReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Customer price list query that supplies a default QueryCount before validating the
        /// token, returning a list of MaPrGetCustpriceListResp.
        /// </summary>
        public Stream GetCustpriceList(MaPrGetCustpriceListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            // Only an exact zero is replaced: QueryCount 0 becomes MiddlewareApiQueryCount, 50
            // stays 50, and a negative value passes through unchanged. The default is applied
            // before the token check, so a rejected request is reported with the filled-in count.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetCustpriceListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetCustpriceList(req);
            return ResultWithLog<MaPrGetCustpriceListReq, List<MaPrGetCustpriceListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Down-stamp lookup without token validation; the BLL result is handed on typed as string.
        /// </summary>
        public Stream GetDownStamp(MaPrGetDownStampReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            var result = CommonBLL.Instance.MaPrGetDownStamp(req);
            return ResultWithLog<MaPrGetDownStampReq, string>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Extended item info query with the same stamp, time, validate and call sequence as
        /// GetCustomerList, returning a list of MaPrGetItemInfoExtResp.
        /// </summary>
        public Stream GetItemInfoExt(MaPrGetItemInfoExtReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetItemInfoExtReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetItemInfoExt(req);
            return ResultWithLog<MaPrGetItemInfoExtReq, List<MaPrGetItemInfoExtResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Item list query that defaults QueryCount like GetCustpriceList and returns a DataTable.
        /// </summary>
        public Stream GetItemList(MaPrGetItemListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // Here the QueryCount default is applied before begin is recorded, whereas
            // GetCustpriceList records begin first; either order leaves the same value in req.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetItemListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetItemList(req);
            return ResultWithLog<MaPrGetItemListReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales list query behind the token check, returning a DataTable.
        /// </summary>
        public Stream GetSalesList(MaPrGetSalesListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesList(req);
            return ResultWithLog<MaPrGetSalesListReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Supplier list query behind the token check, returning a list of MaPrGetSupplierListResp.
        /// </summary>
        public Stream GetSupplierList(MaPrGetSupplierListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSupplierListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSupplierList(req);
            return ResultWithLog<MaPrGetSupplierListReq, List<MaPrGetSupplierListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Ticket insert. The token check must come before the BLL call: a failed check returns
        /// before any insert is attempted. The result is typed as MaPrInsertTicketResp.
        /// </summary>
        public Stream InsertTicket(MaPrInsertTicketReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrInsertTicketReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrInsertTicket(req);
            return ResultWithLog<MaPrInsertTicketReq, MaPrInsertTicketResp>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Ticket return insert with the same ordering, so nothing is passed to CommonBLL when
        /// validation fails; the result is typed as MaPrInsertTicketReturnResp.
        /// </summary>
        public Stream InsertTicketReturn(MaPrInsertTicketReturnReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrInsertTicketReturnReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrInsertTicketReturn(req);
            return ResultWithLog<MaPrInsertTicketReturnReq, MaPrInsertTicketReturnResp>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales info query behind the token check, returned as a DataTable.
        /// </summary>
        public Stream GetSalesInfo(MaPrGetSalesInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesInfoReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesInfo(req);
            return ResultWithLog<MaPrGetSalesInfoReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales order list query behind the token check, returned as a DataTable.
        /// </summary>
        public Stream GetSalesOrderList(MaPrGetSalesOrderListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesOrderListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesOrderList(req);
            return ResultWithLog<MaPrGetSalesOrderListReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales order info query behind the token check, returned as a DataTable.
        /// </summary>
        public Stream GetSalesOrderInfo(MaPrGetSalesOrderInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesOrderInfoReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesOrderInfo(req);
            return ResultWithLog<MaPrGetSalesOrderInfoReq, DataTable>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales return list query returning a list of MaPrGetSalesReturnListResp.
        /// </summary>
        public Stream GetSalesReturnList(MaPrGetSalesReturnListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesReturnListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesReturnList(req);
            return ResultWithLog<MaPrGetSalesReturnListReq, List<MaPrGetSalesReturnListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales return info query returning a list of MaPrGetSalesReturnInfoResp.
        /// </summary>
        public Stream GetSalesReturnInfo(MaPrGetSalesReturnInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesReturnInfoReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesReturnInfo(req);
            return ResultWithLog<MaPrGetSalesReturnInfoReq, List<MaPrGetSalesReturnInfoResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Customer update. A rejected token stops the call before CommonBLL is reached, and the
        /// BLL result is typed as string.
        /// </summary>
        public Stream UpdateCustomerInfo(MaPrUpdateCustomerInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrUpdateCustomerInfoReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrUpdateCustomerInfo(req);
            return ResultWithLog<MaPrUpdateCustomerInfoReq, string>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Item barcode list query returning a list of MaPrGetItemBarcodeListResp.
        /// </summary>
        public Stream GetItemBarcodeList(MaPrGetItemBarcodeListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetItemBarcodeListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetItemBarcodeList(req);
            return ResultWithLog<MaPrGetItemBarcodeListReq, List<MaPrGetItemBarcodeListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Item price list query returning a list of MaPrGetItemSmPriceListResp.
        /// </summary>
        public Stream GetItemSmPriceList(MaPrGetItemSmPriceListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetItemSmPriceListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetItemSmPriceList(req);
            return ResultWithLog<MaPrGetItemSmPriceListReq, List<MaPrGetItemSmPriceListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Sales detail query returning a list of MaPrGetSalesDetailResp.
        /// </summary>
        public Stream GetSalesDetail(MaPrGetSalesDetailReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetSalesDetailReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            var result = CommonBLL.Instance.MaPrGetSalesDetail(req);
            return ResultWithLog<MaPrGetSalesDetailReq, List<MaPrGetSalesDetailResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Item supplier list query and the third operation that defaults QueryCount. It follows
        /// the same zero-only rule and the same ordering as GetItemList, setting the default before
        /// begin.
        /// </summary>
        public Stream GetItemSupList(MaPrGetItemSupListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            DateTime begin = DateTime.Now;
            #region ?????????

            var accessTokenResult = ValidateAccessToken(req.AccessToken);
            if (!accessTokenResult.Success)
            {
                return ResultWithLog<MaPrGetItemSupListReq, object>(req, accessTokenResult, begin, MethodBase.GetCurrentMethod().Name);
            }

            #endregion
            // None of these methods catch exceptions from the BLL. They propagate out of the
            // operation, where the class's GlobalExceptionHandlerBehaviour attribute applies.
            var result = CommonBLL.Instance.MaPrGetItemSupList(req);
            return ResultWithLog<MaPrGetItemSupListReq, List<MaPrGetItemSupListResp>>(req, result, begin, MethodBase.GetCurrentMethod().Name);
        }
        #endregion
    }
}
