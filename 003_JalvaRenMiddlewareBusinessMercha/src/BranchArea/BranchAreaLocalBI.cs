/*
 * Local-connection layer over BranchAreaRemoteBI. List and detail first validate the access token.
 * Unless the status is AccessTokenEx or GotoRemote, they log the rejection and return it;
 * otherwise they fall through to the remote layer, which forwards to BranchAreaBI. Insert does no
 * token check. The methods hide the base ones with `new`, so the check runs only when the call is
 * made through a BranchAreaLocalBI reference.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BranchArea
{
    public class BranchAreaLocalBI : BranchAreaRemoteBI
    {
        /// <summary>
        /// Separate singleton from BranchAreaRemoteBI.Instance; each class keeps its own static
        /// field.
        /// </summary>
        private static BranchAreaLocalBI instanse;

        public static BranchAreaLocalBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BranchAreaLocalBI();
                }
                return instanse;
            }
        }

        #region 公共方法

        /// <summary>
        /// 门店区域新增
        /// </summary>
        public new ReturnModel<BranchInfoAreaDTO> InsertBranchArea(BranchInfoAreaReq req)
        {
            // Unlike list and detail, insert is forwarded without validating the token.
            return base.InsertBranchArea(req);
        }

        /// <summary>
        /// 门店区域列表
        /// </summary>
        public new ReturnModel<object> GetBranchAreaList(BranchInfoAreaReq req)
        {
            var result = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (result.StatusNo != ((int)StatusNo.AccessTokenEx).ToString())
            {
                if (result.StatusNo != ((int)StatusNo.GotoRemote).ToString())
                {
                    // The rejected validation result is written to the PDA log as JSON before
                    // being returned.
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.
                            WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda,
                            "PDA:GetBranchAreaList:", "GetBranchAreaList  Local ,response:" + JsonConvert.SerializeObject(result));
                    return result;
                }
            }
            return base.GetBranchAreaList(req);
        }

        /// <summary>
        /// 门店区域详情
        /// </summary>
        public new ReturnModel<object> GetBranchAreaDetail(BranchInfoAreaReq req)
        {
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
                            "PDA:GetBranchAreaDetail:", "GetBranchAreaDetail  Local ,response:" + JsonConvert.SerializeObject(result));
                    return result;
                }
            }


            return base.GetBranchAreaDetail(req);
        }

        #endregion

        /// <summary>
        /// Overrides the virtual property, so a local instance reports "Local" even when read
        /// through a BranchAreaRemoteBI reference.
        /// </summary>
        public override string LogSource { get; set; } = "Local";
    }
}
