/*
 * Wraps the receiving-note, request, delivery, return, transfer-out and purchase-order operations
 * of the merchant assistant contract as thin service entry points. Each method first overwrites
 * the request's branch number and customer id with values from the base-class duplex helpers and
 * records a start time. It then checks the access token, and either returns the token result or
 * forwards the request to the method of the same purpose on CommonBLL.Instance. Both outcomes
 * leave through ResultWithLog with the same request, start time and the calling method's name, and
 * its Stream is the response.
 */
using System;
using System.IO;
using System.ServiceModel;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.WCF;
using JalvaRen.Middleware.Business.MerchantAssistant;

namespace JalvaRen.WCF.Imp
{
    public partial class MerchantAssistantServceImpl : MerchantAssistantBase, IMerchantAssistantService
    {
        /// <summary>
        /// Receiving-note list; it sets the pattern every other method here repeats, so changes to
        /// the shared flow need to be made in each of them.
        /// </summary>
        public Stream GetReceivingNoteList(MaPrGetReceivingNoteListReq req)
        {
            // Whatever the caller sent in these two fields is replaced. This happens before the
            // token check, so the request handed to ResultWithLog carries the server-side values
            // on the success path and the rejection path alike.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // The start time is taken before validation, so the time passed to ResultWithLog spans
            // token validation plus the business call. It uses local time from DateTime.Now.
            DateTime dt = DateTime.Now;

            // Only AccessToken is inspected here; the result's Success flag alone decides which
            // branch runs.
            var validateToken = ValidateAccessToken(req.AccessToken);
            // On a failed token the business layer is never reached, and the validation result
            // object itself becomes the payload returned to the caller.
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The same req instance, now carrying the stamped branch and customer fields, goes to
            // the shared CommonBLL.Instance.
            var dtResult = CommonBLL.Instance.MaPrGetReceivingNoteList(req);
            // MethodBase.GetCurrentMethod().Name yields "GetReceivingNoteList" here. Each wrapper
            // therefore labels its own output without a hard-coded string, and a copied body picks
            // up the new method's name automatically.
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Request list; identical flow, forwarding to MaPrGetRequestList.
        /// </summary>
        public Stream GetRequestList(MaPrGetRequestListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The result is passed on as returned; this layer adds no filtering or paging of its
            // own.
            var dtResult = CommonBLL.Instance.MaPrGetRequestList(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Creates a receiving note. Writes go through the same single token gate as reads, with no
        /// extra permission check in this method.
        /// </summary>
        public Stream InsertReceivingNote(MaPrInsertReceivingNoteReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Because branch and customer were stamped above, the note is inserted under the
            // server-derived values rather than any the client supplied.
            var dtResult = CommonBLL.Instance.MaPrInsertReceivingNote(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Inserts a request; same order of stamping, timing, validation and forwarding.
        /// </summary>
        public Stream InsertRequest(MaPrInsertRequestReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrInsertRequest(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// Detail of one receiving note; the lookup keys are whatever other fields the request
        /// carries, untouched by this method.
        /// </summary>
        public Stream GetReceivingNoteInfo(MaPrGetReceivingNoteInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetReceivingNoteInfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        
        /// <summary>
        /// The public name differs from the list-style names of the others, but it still maps
        /// one-to-one onto MaPrDsSheetList.
        /// </summary>
        public Stream DsSheetList(MaPrDsSheetListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrDsSheetList(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Delivery master data; same guard and forwarding.
        /// </summary>
        public Stream GetDeliveryMaster(MaPrGetDeliveryMasterReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetDeliveryMaster(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Purchase-order "Orilist" lookup, forwarded unchanged apart from the two stamped fields.
        /// </summary>
        public Stream GetPurchaseOrderOrilist(MaPrGetPurchaseOrderOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetPurchaseOrderOrilist(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Approval is a state-changing call yet is guarded exactly like the read methods, by the
        /// access token alone.
        /// </summary>
        public Stream ApproveRequest(MaPrApproveRequestReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Named respResult instead of dtResult, but it is handled identically and passed
            // straight to ResultWithLog.
            var respResult = CommonBLL.Instance.MaPrApproveRequest(req);
            return ResultWithLog(req, respResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Receiving-return list; same pattern.
        /// </summary>
        public Stream GetReceivingReturnList(MaPrGetReceivingReturnListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetReceivingReturnList(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Inserts a receiving return; the branch and customer the business layer sees are the
        /// stamped ones.
        /// </summary>
        public Stream InsertReceivingReturn(MaPrInsertReceivingReturnReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrInsertReceivingReturn(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Detail of one receiving return.
        /// </summary>
        public Stream GetReceivingReturnInfo(MaPrGetReceivingReturnInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetReceivingReturnInfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Detail of one request.
        /// </summary>
        public Stream GetRequestInfo(MaPrGetRequestInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetRequestInfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Purchase-order detail; same steps as the others, only without the blank line before
        /// validation.
        /// </summary>
        public Stream GetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;
            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetPurchaseOrderInfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Records a transfer out; guarded and logged like every other write in this file.
        /// </summary>
        public Stream InsertTransferOut(MaPrInsertTransferOutReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrInsertTransferOut(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Delivery list; same flow.
        /// </summary>
        public Stream GetDeliveryList(MaPrGetDeliveryListReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetDeliveryList(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Request "Orilist" lookup; the start time is still captured before validation even though
        /// no blank line separates them.
        /// </summary>
        public Stream GetRequestOrilist(MaPrGetRequestOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;
            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetRequestOrilist(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Delivery detail.
        /// </summary>
        public Stream GetDeliveryInfo(MaPrGetDeliveryInfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;
            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetDeliveryInfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// Receiving-note "Oriinfo" detail, forwarded to MaPrGetReceivingNoteOriinfo.
        /// </summary>
        public Stream GetReceivingNoteOriinfo(MaPrGetReceivingNoteOriinfoReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;

            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            var dtResult = CommonBLL.Instance.MaPrGetReceivingNoteOriinfo(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }


        /// <summary>
        /// Receiving-note "Orilist" lookup; the reflected method name passed to ResultWithLog is
        /// "GetReceivingNoteOrilist".
        /// </summary>
        public Stream GetReceivingNoteOrilist(MaPrGetReceivingNoteOrilistReq req)
        {
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dt = DateTime.Now;
            var validateToken = ValidateAccessToken(req.AccessToken);
            if (!validateToken.Success) return ResultWithLog(req, validateToken, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The last forwarding call; any result the business layer returns, success or not, is
            // wrapped by ResultWithLog the same way.
            var dtResult = CommonBLL.Instance.MaPrGetReceivingNoteOrilist(req);
            return ResultWithLog(req, dtResult, dt, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }
}
