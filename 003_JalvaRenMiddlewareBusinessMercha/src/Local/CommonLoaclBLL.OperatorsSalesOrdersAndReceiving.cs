/*
 * Exposes operator, payment, region, sales-order, cashier, session and receiving operations of the
 * merchant-assistant middleware as methods that each return a Stream built by base.Result. Most
 * methods first copy the request's AccessToken into ValidateAccessToken and, unless the returned
 * StatusNo is "-100" or "-15", return that token response instead of doing any work. When the
 * check passes, or when a method has no check, the request goes unchanged to a core object taken
 * from a static Instance property (or, for the branch query, from Create()), and that core's
 * result is passed to base.Result. None of these methods reads or writes a field, so the only
 * order that matters is validation before the core call inside each method.
 */
using Newtonsoft.Json;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
    public partial class CommonLoaclBLL : JalvaRen.Middleware.Business.MerchantAssistant.Base.AccessTokenBaseBLL
    {
        #region 获取操作员
        /// <summary>
        /// Operator-list query behind the token gate; an unaccepted token yields the token response
        /// rather than an empty list.
        /// </summary>
        public Stream MaPrGetOperatorList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperatorListReq req)
        {
            // Only AccessToken is copied into the verification request, so no other request field
            // takes part in the check; a null req throws here before any core is reached.
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            // Work continues only when StatusNo equals "-100" or "-15". Example: StatusNo "-15"
            // makes the first comparison true and the second false, so the condition is false and
            // the lookup runs; StatusNo "0" makes both comparisons true, so the token response is
            // returned. The same two-value gate is copied into every validated method below, so
            // changing the accepted codes means editing each copy.
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                // The token response is serialized through the same Result call as a success, so
                // the caller always receives a Stream in one format and must read the status
                // inside it to tell rejection from data.
                return base.Result(tokenResp);
            }

            // The whole request, token included, is handed to the core unchanged; this layer adds
            // no filtering or paging of its own.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetOperatorListCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion

        #region 获取操作员(赋子菜单)
        /// <summary>
        /// No ValidateAccessToken call precedes the core call here, so the request reaches
        /// MaPrGetOperGrantCore whatever token it carries.
        /// </summary>
        public Stream MaPrGetOperGrant(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperGrantReq req)
        {
            // The core's result is returned as-is, with no status inspection at this layer.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetOperGrantCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion

        #region 获取收款单列表
        /// <summary>
        /// Payment-list query behind the token gate; it shares MaPrGetPaymentListCore with
        /// GetPaymentListsPay but calls GetList.
        /// </summary>
        public Stream MaPrGetPaymentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPaymentListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Runs only after the gate above has accepted the token status.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetPaymentListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 获取收款单列表(收款签收专用)
        /// <summary>
        /// Uses the same core class as MaPrGetPaymentList, but with its own request type and core
        /// method, so at this layer the two queries differ only in which method of
        /// MaPrGetPaymentListCore is called.
        /// </summary>
        public Stream GetPaymentListsPay(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetPaymentListsPayReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // GetPaymentListsPay rather than GetList is the one difference from MaPrGetPaymentList
            // below the gate.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetPaymentListCore.Instance.GetPaymentListsPay(req);
            return base.Result(response);
        }
        #endregion

        #region 获取片区
        /// <summary>
        /// Region-list query behind the token gate, passed whole to MaPrGetRegionListCore.GetList.
        /// </summary>
        public Stream MaPrGetRegionList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRegionListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetRegionListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 创建小票订单
        /// <summary>
        /// Creates a ticket order, so here the token gate guards a write rather than a read.
        /// </summary>
        public Stream MaPrInsertTicketOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketOrderReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // The write goes through Upload on a core from the insert namespace; whatever Upload
            // returns, success or failure status, is serialized unchanged.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertTicketOrderCore.Instance.Upload(req);
            return base.Result(response);
        }
        #endregion

        #region 获取配送单
        /// <summary>
        /// Query for the list that MaPrGetSalesOrderOriListCore returns, behind the token gate.
        /// </summary>
        public Stream MaPrGetSalesOrderOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderOriListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetSalesOrderOriListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 获取销售订单原
        /// <summary>
        /// Same gate-then-GetList pattern, using MaPrGetSalesOriListCore and its own request type.
        /// </summary>
        public Stream MaPrGetSalesOriList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOriListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetSalesOriListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 获取SqlServer时间
        /// <summary>
        /// Returns the time reported by SqlServerTimeCore; no token is checked, so any caller can
        /// obtain it.
        /// </summary>
        public Stream GetSqlServerTime(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.SqlServerTimeReq req)
        {
            // The core lives in the SqlBI namespace and is reached through its static Instance
            // like the others.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI.SqlServerTimeCore.Instance.GetSqlServerTime(req);

            return base.Result(response);
        }
        #endregion

        #region 获取设备唯一标识
        /// <summary>
        /// Machine-code lookup through DeviceImeiCore, with no token check before the core call.
        /// </summary>
        public Stream MaPrGetMachineCode(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetMachineCodeReq req)
        {
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI.DeviceImeiCore.Instance.GetMachineCode(req);

            return base.Result(response);
        }
        #endregion

        #region 获取收款台
        /// <summary>
        /// Cashier lookup runs without a token check, whereas registering a cashier in
        /// MaPrRegeditCash below goes through the gate.
        /// </summary>
        public Stream MaPrGetCashier(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCashierReq req)
        {
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetCashierCore.Instance.GetList(req);
            return base.Result(response);
        }

        #endregion

        #region 收款台登记
        /// <summary>
        /// Registration of a cash desk; the token gate must pass before RegeditCash is called.
        /// </summary>
        public Stream MaPrRegeditCash(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrRegeditCashReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Although the core sits in the GetInfo namespace, the method called is RegeditCash
            // rather than GetList.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrRegeditCashCore.Instance.RegeditCash(req);
            return base.Result(response);
        }
        #endregion

        #region 获取最新版本状态
        /// <summary>
        /// Version-status query without a token check; its request type comes from the RCPDTO model
        /// namespace and its core from the RCP namespace.
        /// </summary>
        public Stream GetAppVersionStatus(JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.AppVersionStatusReq req)
        {
            // The response from AppVersionStatusCore.GetList is returned without inspection.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP.AppVersionStatusCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion

        #region 用户下线
        /// <summary>
        /// Sign-off request passed straight to UserOfflineCore with no token validation at this
        /// layer.
        /// </summary>
        public Stream UserOffline(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.UserOfflineReq req)
        {
            // Despite the operation, the core method invoked is GetList, and its result is what
            // the caller receives.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP.UserOfflineCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion

        #region 强制用户下线
        /// <summary>
        /// Forced sign-off also skips ValidateAccessToken here and hands the whole request to
        /// ForceUserOfflineCore.GetList.
        /// </summary>
        public Stream ForceUserOffline(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.ForceUserOfflineReq req)
        {
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP.ForceUserOfflineCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion

        #region 通过配送单
        /// <summary>
        /// Approval of a sales order; a write behind the token gate.
        /// </summary>
        public Stream MaPrApproveSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesOrderReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload on a core from the UploadInfo namespace performs the approval; its response
            // is serialized unchanged.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo.MaPrApproveSalesOrderCore.Instance.Upload(req);

            return base.Result(response);
        }
        #endregion

        #region 获取特价
        /// <summary>
        /// Special-price query behind the token gate, passed whole to MaPrGetSpecPriceCore.GetList.
        /// </summary>
        public Stream MaPrGetSpecPrice(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSpecPriceReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetSpecPriceCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 获取客户批发价级
        /// <summary>
        /// Customer price-class query behind the token gate, passed whole to its core's GetList.
        /// </summary>
        public Stream MaPrGetCustomerPifaPriceClassList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerPifaPriceClassListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetCustomerPifaPriceClassListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 通过销售订单
        /// <summary>
        /// Sales approval, gated like the other writes and routed to MaPrApproveSalesCore.
        /// </summary>
        public Stream MaPrApproveSales(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload performs the write; this layer returns its response without checking it.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo.MaPrApproveSalesCore.Instance.Upload(req);

            return base.Result(response);
        }
        #endregion

        #region 通过销售退单
        /// <summary>
        /// Sales-return approval; same gate and Upload pattern as MaPrApproveSales with its own
        /// core and request type.
        /// </summary>
        public Stream MaPrApproveSalesReturn(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReturnReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload on MaPrApproveSalesReturnCore; its result goes straight to base.Result.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo.MaPrApproveSalesReturnCore.Instance.Upload(req);

            return base.Result(response);
        }
        #endregion

        #region 获取系统列表
        /// <summary>
        /// System-list query behind the token gate.
        /// </summary>
        public Stream MaPrGetSystemList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSystemListReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetSystemListCore.Instance.GetList(req);
            return base.Result(response);
        }
        #endregion

        #region 登记取分店（无需登录）
        /// <summary>
        /// Branch query with no token check, taking the WX-suffixed request type.
        /// </summary>
        public Stream MaPrGetBranchListQuery(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListQueryWXReq req)
        {
            // The core object comes from Create() on AbsMaPrGetBranchListQueryCore on every call
            // instead of a static Instance, and GetList is invoked on whatever object Create()
            // returns.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.GetBranchListQuery.AbsMaPrGetBranchListQueryCore .Create().GetList(req);
          

            return base.Result(response);
        }
        #endregion

        #region 销售单作废
        /// <summary>
        /// Discarding a sales order is a write, so the token gate runs first.
        /// </summary>
        public Stream MaPrDiscardSalesOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrDiscardSalesOrderReq req)
        {
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload on MaPrDiscardSalesOrderCore performs the discard; its response is returned
            // unchanged.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo.MaPrDiscardSalesOrderCore.Instance.Upload(req);

            return base.Result(response);
        }

        /// <summary>
        /// 获得入库管理列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetReceivingNoteList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteListReq req)
        {
            // Same token gate as above; the list query below runs only for StatusNo "-100" or
            // "-15".
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Whole request passed to MaPrGetReceivingNoteListCore.GetList.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetReceivingNoteListCore.Instance.GetList(req);

            return base.Result(response);
        }

        /// <summary>
        /// 获得申请单管理列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetRequestList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRequestListReq req)
        {
            // Same token gate; an unaccepted status returns the token response in place of the
            // list.
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Whole request passed to MaPrGetRequestListCore.GetList.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetRequestListCore.Instance.GetList(req);

            return base.Result(response);
        }

        /// <summary>
        /// 新增入库单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrInsertReceivingNote(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertReceivingNoteReq req)
        {
            // Same token gate, here guarding a write.
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload on the insert-namespace core creates the record; this layer does not check
            // its outcome.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertReceivingNoteCore.Instance.Upload(req);

            return base.Result(response);
        }

        /// <summary>
        /// 新增收货申请
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrInsertRequest(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertRequestReq req)
        {
            // Same token gate before the write below.
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Upload on MaPrInsertRequestCore performs the insert, and its response is serialized
            // as-is.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertRequestCore.Instance.Upload(req);

            return base.Result(response);
        }

        /// <summary>
        /// 获得货品入库列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream MaPrGetReceivingNoteInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteInfoReq req)
        {
            // Same token gate before the read below.
            var tokenResp = ValidateAccessToken(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq { AccessToken = req.AccessToken });
            if (tokenResp.StatusNo != "-100" && tokenResp.StatusNo != "-15")
            {
                return base.Result(tokenResp);
            }

            // Whole request passed to MaPrGetReceivingNoteInfoCore.GetList; its result ends the
            // chain of gated calls in this file.
            var response = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetReceivingNoteInfoCore.Instance.GetList(req);

            return base.Result(response);
        }
        #endregion
    }
}
