/*
 * Puts an access-token check in front of each member and counter operation that VipInfoRemoteBI
 * forwards to VipInfoBI, and exposes the class through a lazily created singleton. Every method
 * builds a verification request from req.AccessToken and lets the call through to the base only
 * when the returned StatusNo is "-100" or "-15". Otherwise it writes the validation response to
 * the Pda log between two separator lines and returns that response as the answer. The methods
 * hide rather than override the base ones, so the check runs only when the call is made through a
 * VipInfoLocalBI-typed reference; the same object used as a VipInfoRemoteBI skips it.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipInfo
{
    /// <summary>
    /// VipInfoLocalBI
    /// </summary>
    public class VipInfoLocalBI : VipInfoRemoteBI
    {
        /// <summary>
        /// This field is separate from the private singleton field in VipInfoRemoteBI, so the two
        /// Instance properties return different objects.
        /// </summary>
        private static VipInfoLocalBI instanse = null;

        /// <summary>
        /// Instance
        /// </summary>
        public static VipInfoLocalBI Instance
        {
            get
            {
                // Created on the first read of Instance and reused for every later read.
                if (instanse == null)
                {
                    instanse = new VipInfoLocalBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Overrides the virtual "Remote" default, so reading LogSource through a VipInfoRemoteBI
        /// reference to this object still gives "Local".
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        /// <summary>
        /// 会员激活/注册
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public ReturnModel<object> InsertVipInfo(InsertVipInfoReq req)
        {
            #region 令牌标记验证
            // Only the token is copied into the verification request; no other field of req plays
            // a part in the check.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // Both listed statuses let the call continue, and any other StatusNo stops it. For
            // example "-15" reaches base.InsertVipInfo, while "-1" returns the validation model
            // unchanged.
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", "-----------------------------------------------------------");
                // The whole validation model is serialized into this middle log line, between the
                // two separators.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", $"InsertVipInfo  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", "-----------------------------------------------------------");
                // The caller gets the validation model itself, not a result from the member
                // operation.
                return returnModel;
            }
            #endregion
            // Goes to VipInfoRemoteBI.InsertVipInfo, which forwards to VipInfoBI unchanged.
            return base.InsertVipInfo(req);
        }
        /// <summary>
        /// 获取会员详情
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipDetail(GetVipDetailReq req)
        {
            #region 令牌标记验证
            // Same gate as InsertVipInfo: the request, card fields included, reaches the base only
            // after the token passes.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", $"GetVipDetail  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
                // A rejected token returns before base.GetVipDetail runs, so no member lookup is
                // made.
                return returnModel;
            }
            #endregion
            // base resolves to VipInfoRemoteBI's hiding GetVipDetail, which forwards to VipInfoBI.
            return base.GetVipDetail(req);
        }
        /// <summary>
        /// 获取会员类型列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipType(GetVipTypeReq req)
        {
            #region 令牌标记验证
            // Member-type listing goes through the same token gate as the other operations.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", $"InsertVipInfo  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Reached only for the two accepted statuses; the base method receives req unchanged.
            return base.GetVipType(req);
        }
        /// <summary>
        /// 获取会员分页列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipList(GetVipListReq req)
        {
            #region 令牌标记验证
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            // The accepted statuses are repeated in each method here, so changing them means
            // editing every method.
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipList:", $"GetVipList  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipInfo:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Paged member listing runs only after the token passes.
            return base.GetVipList(req);
        }

        /// <summary>
        /// 获取积分兑换品分页列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterList(GetCounterListReq req)
        {
            #region 令牌标记验证
            // The counter-list request is checked by its AccessToken alone; its other fields are
            // not examined before the base call.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterList:", $"GetCounterList  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterList:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Forwards through VipInfoRemoteBI to VipInfoBI with the same request.
            return base.GetCounterList(req);
        }
        /// <summary>
        /// 获取兑换品详情
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterDetail(GetCounterDetailReq req)
        {
            #region 令牌标记验证
            // Detail lookups for a single redeemable item are gated like the list above.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterDetail:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterDetail:", $"GetCounterDetail  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterDetail:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Only reached when validation returned "-100" or "-15".
            return base.GetCounterDetail(req);
        }

        /// <summary>
        /// 现金券消费
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public ReturnModel<object> InsertCounterInfo(InsertCounterInfoReq req)
        {
            #region 令牌标记验证
            // Although declared without new, this method still hides the base one of the same
            // signature, so like the others it is bypassed through a base-typed reference.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertCounterInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertCounterInfo:", $"InsertCounterInfo  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertCounterInfo:", "-----------------------------------------------------------");
                // A failed check returns before base.InsertCounterInfo runs.
                return returnModel;
            }
            #endregion
            // The base call receives the original request object, token included.
            return base.InsertCounterInfo(req);
        }

        /// <summary>
        /// 积分兑换品兑换积分
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterItemList(GetCounterItemListReq req)
        {
            #region 令牌标记验证
            // Same gate as the other methods, with its own log label for this operation.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterItemList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterItemList:", $"GetCounterItemList  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterItemList:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Forwards through VipInfoRemoteBI to VipInfoBI once the token passes.
            return base.GetCounterItemList(req);
        }

        /// <summary>
        /// 现金券赠送
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterGrant(GetCounterGrantReq req)
        {
            #region 令牌标记验证
            // The grant request is gated exactly like the rest; any StatusNo other than the two
            // accepted ones returns here.
            ReturnModel<object> returnModel = ValidateAccessToken(new AuthorityVerificationReq() { AccessToken = req.AccessToken });
            if (returnModel.StatusNo != (-100).ToString()
                && returnModel.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterGrant:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterGrant:", $"GetCounterGrant  Local ,response:{JsonConvert.SerializeObject(returnModel)}");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCounterGrant:", "-----------------------------------------------------------");
                return returnModel;
            }
            #endregion
            // Reached only after a passing token check; the base handles the grant itself.
            return base.GetCounterGrant(req);
        }
    }
}
