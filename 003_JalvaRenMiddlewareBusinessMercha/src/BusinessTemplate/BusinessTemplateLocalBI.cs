/*
 * Local-connection layer for template queries. Each of the three methods validates the access
 * token first. Unless the status is AccessTokenEx or GotoRemote, it logs the rejection between
 * separator lines and returns it; otherwise it falls through to BusinessTemplateRemoteBI.
 * Item-template queries also get a default row limit, which this class takes from
 * "MiddlewareApiQueryCount" instead of the remote setting. The methods hide the base ones with
 * `new`, so validation happens only when the call goes through a BusinessTemplateLocalBI
 * reference.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System.Configuration;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BusinessTemplate
{
    public class BusinessTemplateLocalBI : BusinessTemplateRemoteBI
    {
        /// <summary>
        /// Own singleton, distinct from BusinessTemplateRemoteBI.Instance.
        /// </summary>
        private static BusinessTemplateLocalBI instanse;

        public static BusinessTemplateLocalBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BusinessTemplateLocalBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        public new ReturnModel<object> GetTemplateList(BusinessTemplateReq req)
        {
            // The token comes from the request; a blank one comes back as NoToken without a remote
            // call.
            var result = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            // The nested conditions mean "neither AccessTokenEx nor GotoRemote"; only those two
            // statuses continue to the data query.
            if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
            {
                if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                {
                    // Separator lines bracket the serialized response so it stands out in the PDA
                    // log.
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetTemplateList:", "-----------------------------------------------------------");
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                                WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                                "PDA:GetTemplateList:", "GetTemplateList  Local ,response:" + Newtonsoft.Json.JsonConvert.SerializeObject(result));
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetTemplateList:", "-----------------------------------------------------------");
                    return result;
                }
            }

            // Forwards through BusinessTemplateRemoteBI, which passes the request on unchanged.
            return base.GetTemplateList(req);
        }

        /// <summary>
        /// 获取门店模板列表 
        /// </summary>
        public new ReturnModel<object> GetBranchTemplateList(BusinessTemplateReq req)
        {
            // Same validation and early return as GetTemplateList, logged under the
            // branch-template tag.
            var result = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
            {
                if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                {
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetBranchTemplateList:", "-----------------------------------------------------------");
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                                WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                                "PDA:GetBranchTemplateList:", "GetBranchTemplateList  Local ,response:" + Newtonsoft.Json.JsonConvert.SerializeObject(result));
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetBranchTemplateList:", "-----------------------------------------------------------");
                    return result;

                }
            }
            // Reached only after validation returned AccessTokenEx or GotoRemote.
            return base.GetBranchTemplateList(req);
        }

        /// <summary>
        /// 获取商品模板列表 根据门店传各自实现
        /// </summary>
        public new ReturnModel<object> GetItemTemplateList(BusinessTemplateReq req)
        {

            // Same validation and early return as the other two methods, logged under the
            // item-template tag.
            var result = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
            {
                if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                {
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetItemTemplateList:", "-----------------------------------------------------------");
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                                WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                                "PDA:GetItemTemplateList:", "GetItemTemplateList  Local ,response:" + Newtonsoft.Json.JsonConvert.SerializeObject(result));
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetItemTemplateList:", "-----------------------------------------------------------");
                    return result;
                }
            }

            // Zero means the caller set no limit; a nonzero value from the caller is kept. The
            // base method repeats this check, and because QueryCount is overridden it would fill
            // in the same value.
            if (req.QueryCount == 0)
            {
                // With no "MiddlewareApiQueryCount" setting, the ?? supplies "15000", so the limit
                // becomes 15000.
                req.QueryCount = QueryCount;
            }
            return base.GetItemTemplateList(req);
        }

        /// <summary>
        /// Overrides the virtual property so a local instance reports "Local" through any base
        /// reference.
        /// </summary>
        public override string LogSource { get; set; } = "Local";
        /// <summary>
        /// Read from app settings when the instance is constructed; since the class is used as a
        /// singleton, a later change to the setting is not picked up in a running process.
        /// </summary>
        public override int QueryCount { get; set; } = StringFormatImp.StrToInt(System.Configuration.ConfigurationManager.AppSettings["MiddlewareApiQueryCount"] ?? "15000", 15000);
    }
}
