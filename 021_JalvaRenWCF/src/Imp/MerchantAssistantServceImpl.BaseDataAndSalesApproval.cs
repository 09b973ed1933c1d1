/*
 * Exposes merchant-assistant operations as service methods that return a Stream: store cost
 * prices, item units, operators and their grants, payment methods, regions, ticket and sales
 * orders, cashier lookup and binding, app version status, approvals and discards. Each method
 * first overwrites the request's branch number and customer id with values from
 * GetBranchNoForDuplex and GetCustIdForDuplex. Most methods also record the call time, check the
 * access token, and then hand the request, the CommonBLL.Instance result, the time and the method
 * name to ResultWithLog. GetOperGrant, GetMachineCode, GetCashier, GetAppVersionStatus and
 * GetBranchListQuery skip the token check, and GetSqlServerTime returns through Result without
 * logging.
 */
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.WCF.Contract;
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace JalvaRen.WCF.Imp
{
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        /// <summary>
        /// 获取门店商品成本价列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetWarehouseItemPriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetWarehouseItemPriceListReq req)
        {
            // The two ids are assigned before anything else, so any branch number or customer id
            // the caller put in the request is replaced. The token check and the business call
            // therefore both see the values from the duplex helpers.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // A QueryCount of zero counts as "not set" and takes MiddlewareApiQueryCount. For
            // example, if that is 500, the business layer receives 500. Any nonzero value,
            // including a negative one, passes through unchanged.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            // The time is taken before validation, so the value passed to ResultWithLog marks when
            // this method began, ahead of the token check and the business call.
            DateTime CallTime = DateTime.Now;
            // The object ValidateAccessToken returns is itself the response when validation fails;
            // only its Success flag is read here.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                // Early return: with a failed token the business method is never called, and the
                // validation result is what gets logged and returned instead.
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // MethodBase.GetCurrentMethod().Name resolves through reflection to this method's own
            // name, here "GetWarehouseItemPriceList". Renaming the method therefore changes the
            // label passed to ResultWithLog.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetWarehouseItemPriceList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取商品单位列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemUnitList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req)
        {
            // Unlike GetItemUnitListRe, this method leaves QueryCount as sent, so a zero reaches
            // MaPrGetItemUnitList unchanged.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetItemUnitList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取商品单位列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemUnitListRe(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // This is the same zero-to-default rule as in GetWarehouseItemPriceList. Apart from
            // calling MaPrGetItemUnitListRe, it is the only step that sets this method apart from
            // GetItemUnitList.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // The business call here is MaPrGetItemUnitListRe, not MaPrGetItemUnitList, although
            // both methods take the same request type.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetItemUnitListRe(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取门店操作员列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOperatorList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperatorListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // The operator list is read only after a valid token, while the grant lookup below has
            // no such gate.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetOperatorList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取门店操作员权限列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOperGrant(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperGrantReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // No token validation follows: MaPrGetOperGrant runs whatever AccessToken holds, and
            // its result is logged exactly like the gated methods.
            DateTime CallTime = DateTime.Now;
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetOperGrant(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取门店支付方式列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPaymentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPaymentListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The payment list follows the common gate: a failed token returns the validation
            // result, and MaPrGetPaymentList is not reached.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetPaymentList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取门店商品分类列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRegionList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRegionListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // The business call is MaPrGetRegionList; the request type and the BLL method both
            // carry the region name.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetRegionList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 生成小票
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertTicketOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The token is checked before MaPrInsertTicketOrder, so a request with a failed token
            // never gets as far as the insert call.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrInsertTicketOrder(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取销售单据列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSalesOrderOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderOriListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // Sales order lookup and sales outbound lookup below use separate request types and
            // separate business methods, but they share the same gating sequence.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetSalesOrderOriList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取门店销售出库列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSalesOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOriListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The same gate protects MaPrGetSalesOriList; the time taken just above is logged on
            // both the failure and the success path.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetSalesOriList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 获取机器码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetMachineCode(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetMachineCodeReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The machine code lookup has no token check and passes the request straight to
            // MaPrGetMachineCode.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetMachineCode(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 查询SqlServer数据库时间
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSqlServerTime(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.SqlServerTimeReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // No call time is captured here and ResultWithLog is not used. Result receives only
            // the business-layer output, so neither the request nor the method name is passed
            // along for this call.
            return Result(CommonBLL.Instance.GetSqlServerTime(req));
        }


        /// <summary>
        /// 查询收银机列表接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashier(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCashierReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // Listing cashiers needs no token, whereas binding one through RegeditCash below does.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetCashier(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 收银机绑定接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RegeditCash(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrRegeditCashReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // Binding a cashier is gated. With a failed token, MaPrRegeditCash is not called and
            // the validation result is returned instead.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrRegeditCash(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取App更新接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetAppVersionStatus(JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.AppVersionStatusReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The app version status goes ungated straight to GetAppVersionStatus. Its request
            // type comes from the RCPDTO namespace rather than the ReqDTO namespace used by the
            // other methods.
            return ResultWithLog(req, CommonBLL.Instance.GetAppVersionStatus(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 审核销售单接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // ApproveSalesOrder, ApproveSales and ApproveSalesReturn each validate the token first
            // and then call their own business method. They never share one entry point.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveSalesOrder(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取商品特价
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSpecPrice(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSpecPriceReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The special price lookup uses the standard gate before MaPrGetSpecPrice; it sets no
            // QueryCount default.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetSpecPrice(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取商品客户专卖价列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCustomerPifaPriceClassList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerPifaPriceClassListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // The customer price-class list uses the same order: stamp the ids, take the time,
            // validate, then call MaPrGetCustomerPifaPriceClassList.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetCustomerPifaPriceClassList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 审核销售单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveSales(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // MaPrApproveSales is a separate call from MaPrApproveSalesOrder above, with its own
            // request type, so changing one approval path leaves the other untouched.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveSales(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 审核销售退货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ApproveSalesReturn(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReturnReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // Approving a sales return goes through MaPrApproveSalesReturn only after the token
            // passes.
            return ResultWithLog(req, CommonBLL.Instance.MaPrApproveSalesReturn(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// 获取系统列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSystemList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSystemListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // The system list is returned only with a valid token; otherwise the validation result
            // stands in for it.
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetSystemList(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Branch list query has no token check. Its request type is the WX variant, and it passes
        /// directly to MaPrGetBranchListQuery with the duplex ids already stamped in.
        /// </summary>
        public Stream GetBranchListQuery(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListQueryWXReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            return ResultWithLog(req, CommonBLL.Instance.MaPrGetBranchListQuery(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 废单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream DiscardSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrDiscardSalesOrderReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime CallTime = DateTime.Now;
            // Discarding a sales order is gated like the approval methods, so a failed token logs
            // and returns before MaPrDiscardSalesOrder is reached.
            var valid = ValidateAccessToken(req.AccessToken);
            if (!valid.Success)
            {
                return ResultWithLog(req, valid, CallTime, MethodBase.GetCurrentMethod().Name);
            }
            // The discard result, success or failure as the business layer reports it, is passed
            // to ResultWithLog under the name "DiscardSalesOrder".
            return ResultWithLog(req, CommonBLL.Instance.MaPrDiscardSalesOrder(req), CallTime, MethodBase.GetCurrentMethod().Name);
        }
    }
}
