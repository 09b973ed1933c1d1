/*
 * Checks an access token before passing bill requests on to the FreshRemoteBI base class, whose
 * same-named methods do the actual work. Nearly every public method follows one path. It wraps
 * req.AccessToken in an AuthorityVerificationReq and calls ValidateAccessToken. If StatusNo equals
 * "-100" or "-15", the unchanged request goes to the base method and that method's result is
 * returned. Any other status is written to the Pda log as JSON and returned as the answer.
 * RunErpProcedureCommonFunc skips the check. The only shared state is the lazily created object
 * behind Instance.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Data;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Fresh
{
    /// <summary>
    /// Adds only the token check and the "Local" log source to FreshRemoteBI. Each checked method
    /// returns either the validation result or whatever the base method returns, never a blend of
    /// the two.
    /// </summary>
    public class FreshLocalBI:FreshRemoteBI
    {
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read, and then holds
        /// the one object that every later read returns.
        /// </summary>
        private static FreshLocalBI instanse = null;
        public static FreshLocalBI Instance
        {
            get
            {
                // The object is built on the first read only. The class declares no constructor,
                // so creation runs nothing beyond the implicit parameterless constructor and
                // FreshRemoteBI's own construction.
                if (instanse == null)
                {
                    instanse = new FreshLocalBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Overrides the inherited LogSource with "Local". The log messages in this class write
        /// "Local" as literal text and never read this property, so changing it does not change
        /// what these methods log.
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        #region Override



        /// <summary>
        /// 获取采购收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBill(GetFreashPrBillReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Only two StatusNo strings, "-100" and "-15", let the request reach the base method.
            // For example, "-15" fails the second inequality, so the else branch calls base. A
            // status of "0" passes both inequalities and is returned as is. A null StatusNo also
            // differs from both strings, so it counts as a rejection. The match is exact string
            // equality. The expected strings come from int.ToString(), which uses the current
            // culture's negative sign.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                // The rejection path writes three Pda log entries under a tag naming the method: a
                // separator line, the whole validation result serialized with JsonConvert, and
                // another separator. The accepted path logs nothing in this class.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBill:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBill:", "GetFreashPrBill  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBill:", "-----------------------------------------------------------");
                // The validation result itself becomes the answer, so the caller sees its StatusNo
                // and message instead of bill data. The base method is not called at all.
                return result;
            }
            else
            {
                // Passes the caller's original req, not the AuthorityVerificationReq built above,
                // so the base method receives every field the caller sent, including the token.
                return base.GetFreashPrBill(req);
            }
        }

        /// <summary>
        /// Uses the same gate as GetFreashPrBill. A null req throws NullReferenceException as soon
        /// as req.AccessToken is read, before any validation or logging happens.
        /// </summary>
        public ReturnModel<object> GetFreashPrBillBranch(GetFreashPrBillBranchReq req) {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                // Both the tag and the message name GetFreashPrBillBranch, so its rejections can
                // be told apart from those of GetFreashPrBill when searching the log.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillBranch:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillBranch:", "GetFreashPrBillBranch  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillBranch:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // The base result is returned without inspection, so any status the base method
                // sets reaches the caller unchanged.
                return base.GetFreashPrBillBranch(req);
            }
        }

        /// <summary>
        /// 获取采购收货单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillStatus(GetFreashPrBillStatusReq req) {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Validation runs again on every call, even for a status lookup. Nothing in this class
            // remembers an earlier successful check between calls.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillStatus:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillStatus:", "GetFreashPrBillStatus  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillStatus:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Only reached when StatusNo is one of the two accepted strings. The base method
                // gets the same GetFreashPrBillStatusReq object.
                return base.GetFreashPrBillStatus(req);
            }
        }

        /// <summary>
        /// 获取收货单系统设定
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // This read takes UpdateFreashPrBillSystemSetReq, the same request type as
            // UpdateFreashPrBillSystemSet. Here only its AccessToken is read before the whole
            // object goes to the base method.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillSystemSet:", "-----------------------------------------------------------");
                // Unlike most methods here, the message holds only "Local ,response:" without the
                // method name. The tag is therefore the only thing separating these entries from
                // those of UpdateFreashPrBillSystemSet.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillSystemSet:", "Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillSystemSet:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                return base.GetFreashPrBillSystemSet(req);
            }
        }

        /// <summary>
        /// 修改收货单系统设定
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Checked like the getter. A token whose status is neither accepted value returns
            // before base.UpdateFreashPrBillSystemSet runs, so the base update is never reached on
            // that path.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillSystemSet:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillSystemSet:", "Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillSystemSet:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Forwards the identical request object that the getter above also accepts, so
                // both calls can be built from one request instance.
                return base.UpdateFreashPrBillSystemSet(req);
            }
        }

        /// <summary>
        /// 执行函数和过程
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req)
        {
            // No token check and no logging here. The request goes straight to the base method and
            // its ReturnModel<DataSet> is returned, so ValidateAccessToken does not screen calls
            // to this method in this class.
            return base.RunErpProcedureCommonFunc(req);
        }

        /// <summary>
        /// 获取采购收货单门店列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req) {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Applies the same two-status check. The request type only has to expose AccessToken
            // for this class; every other field is left for the base method.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsBranch:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsBranch:", "GetFreashPrBillPsBranch  Local ,response:" + JsonConvert.SerializeObject(result));
                // The closing separator brackets the JSON line, so a multi-call log keeps each
                // rejected response between its own pair of dashed lines.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsBranch:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Returns exactly what base.GetFreashPrBillPsBranch produces, with no further
                // checks or logging in this class.
                return base.GetFreashPrBillPsBranch(req);
            }
        }

        /// <summary>
        /// 获取采购单子表详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req) {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Follows the same order: validate first, then either log and return, or delegate. The
            // base method never runs for a rejected token.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPrDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPrDetail:", "GetFreashPrBillPrDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPrDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // The base call receives the original GetFreashPrBillPrDetailReq unchanged.
                return base.GetFreashPrBillPrDetail(req);
            }
        }

        /// <summary>
        /// 修改或添加采购单子表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPrDetail(InsertFreashPrBillPrDetailReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // For this write method, the check happens before any other field of req is looked at.
            // A rejected token therefore returns the validation result even if the rest of req
            // would be invalid.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPrDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPrDetail:", "InsertFreashPrBillPrDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPrDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // The insert or change itself is done entirely by the base method. This class adds
                // only the gate in front of it.
                return base.InsertFreashPrBillPrDetail(req);
            }
        }

        /// <summary>
        /// 获取采购单保鲜单子表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Same gate. Rejections are logged under the GetFreashPrBillPiDetail tag.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPiDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPiDetail:", "GetFreashPrBillPiDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPiDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Delegates with the original request once the status matches "-100" or "-15".
                return base.GetFreashPrBillPiDetail(req);
            }
        }

        /// <summary>
        /// 修改或添加采购单保鲜单子表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPiDetail(InsertFreashPrBillPiDetailReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // The write is checked the same way as its Pr counterpart above. Only the request type
            // and the base method called differ.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPiDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPiDetail:", "InsertFreashPrBillPiDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPiDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Returns the base method's result directly, whatever status it carries.
                return base.InsertFreashPrBillPiDetail(req);
            }
        }



        /// <summary>
        /// 更新采购收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Uses the same two-status gate. The validation result serialized into the log is the
            // ReturnModel from ValidateAccessToken, not anything taken from req.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillBranchDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillBranchDetail:", "UpdateFreashPrBillBranchDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillBranchDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Reached only on an accepted status. The base update receives the full
                // UpdateFreashPrBillBranchDetailReq.
                return base.UpdateFreashPrBillBranchDetail(req);
            }
        }

        /// <summary>
        /// 获取采购收货单子表详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // The return type is written ReturnModel<Object>. Object and object are the same type
            // in C#, so this matches the other methods' results.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsDetail:", "GetFreashPrBillPsDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPsDetail:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Delegates to the base method of the same name once the token check passes.
                return base.GetFreashPrBillPsDetail(req);
            }
        }

        /// <summary>
        /// 采购单-采购验货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Shares GetFreashPrBillPurchaseBillReq with GetFreashPrBillPurchaseBillCls further
            // down. The two differ only in which base method they call on acceptance.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "GetFreashPrBillPurchaseBill  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // The base result, including any data it carries, is returned unchanged.
                return base.GetFreashPrBillPurchaseBill(req);
            }
        }

        /// <summary>
        /// 采购单-采购验货单（记录验货企划人员）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Same gate and logging pattern. The tag names GetFreashPrBillPurchaseOrder.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseOrder:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseOrder:", "GetFreashPrBillPurchaseOrder  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseOrder:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Forwards the original GetFreashPrBillPurchaseOrderReq.
                return base.GetFreashPrBillPurchaseOrder(req);
            }
        }

        /// <summary>
        /// 采购单保鲜单-采购验货单（记录验货企划人员）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Checks the token before the Pips order request goes further. Rejected calls are
            // logged under the GetFreashPrBillPipsOrder tag.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPipsOrder:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPipsOrder:", "GetFreashPrBillPipsOrder  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPipsOrder:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Called only for the two accepted StatusNo strings.
                return base.GetFreashPrBillPipsOrder(req);
            }
        }

        /// <summary>
        /// 新增修改采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Validates before the base insert or change runs. Any status other than the two
            // accepted ones ends the call here with the validation result.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPr:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPr:", "InsertFreashPrBillPr  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPr:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // The base method handles both the add and the change. This class only decides
                // whether it is called.
                return base.InsertFreashPrBillPr(req);
            }
        }

        /// <summary>
        /// 新增修改采购单保鲜单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Same gate as InsertFreashPrBillPr. Only the request type and the base method differ.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPips:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPips:", "InsertFreashPrBillPips  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertFreashPrBillPips:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Returns the base result without checking it.
                return base.InsertFreashPrBillPips(req);
            }
        }

        /// <summary>
        /// 获取商户商品报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Shares its doc summary with GetFreashPrBillCpReportList below. However, it takes
            // GetFreashPrBillCpReportReq and calls a different base method, so the two are not
            // interchangeable.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReport:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReport:", "GetFreashPrBillCpReport  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReport:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Reached only when the validation status is "-100" or "-15".
                return base.GetFreashPrBillCpReport(req);
            }
        }

        /// <summary>
        /// 更新采购收货单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // The status update is checked the same way. A rejected token logs the validation
            // result and leaves the base method uncalled.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillStatus:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillStatus:", "UpdateFreashPrBillStatus  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateFreashPrBillStatus:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Forwards the original UpdateFreashPrBillStatusReq to the base method.
                return base.UpdateFreashPrBillStatus(req);
            }
        }

        /// <summary>
        /// 获取商户商品报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Uses the same summary text as GetFreashPrBillCpReport, but takes its own request
            // type and logs under its own tag.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportList:", "GetFreashPrBillCpReportList  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportList:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Returns the base method's result unchanged.
                return base.GetFreashPrBillCpReportList(req);
            }
        }


        /// <summary>
        /// 采购单采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Same two-status gate. Rejections are logged under the GetFreashPrBillCpReportBill
            // tag.
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportBill:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportBill:", "GetFreashPrBillCpReportBill  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillCpReportBill:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // Delegates with the original request once the status check passes.
                return base.GetFreashPrBillCpReportBill(req);
            }
        }


        /// <summary>
        /// Takes the same request type as GetFreashPrBillPurchaseBill and applies the same gate. On
        /// acceptance it calls base.GetFreashPrBillPurchaseBillCls instead.
        /// </summary>
        public ReturnModel<object> GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req)
        {
            //验证获取accessToken
            var result = this.ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (result.StatusNo != (-100).ToString() &&
                result.StatusNo != (-15).ToString())
            {
                // The tag and message name GetFreashPrBillPurchaseBill rather than this method.
                // Rejections from both methods therefore show up under one tag and cannot be told
                // apart in the log.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "GetFreashPrBillPurchaseBill  Local ,response:" + JsonConvert.SerializeObject(result));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillPurchaseBill:", "-----------------------------------------------------------");
                return result;
            }
            else
            {
                // This base call is the only point where this method's behaviour departs from
                // GetFreashPrBillPurchaseBill.
                return base.GetFreashPrBillPurchaseBillCls(req);
            }
        }
        #endregion
    }
}
