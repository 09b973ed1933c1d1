/*
 * Puts an access-token gate in front of the fresh-store receiving-bill operations. Each gated
 * method builds an AuthorityVerificationReq from req.AccessToken and calls the inherited
 * ValidateAccessToken. It lets the request through only when StatusNo is "-100" or "-15". Any
 * other result is logged to the Pda channel and returned to the caller in place of data. Requests
 * that pass go through base to FreashPrBillWaveRemoteBI, which forwards to FreashPrBillWaveBI.
 * InsertFreashPrBillWave is the one method forwarded with no token check.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Wave
{
    /// <summary>
    /// 日期:2020-09-24
    /// 功能描述:生鲜店收货单
    /// </summary>
    public class FreashPrBillWaveLocalBI : FreashPrBillWaveRemoteBI
    {

        /// <summary>
        /// This field is separate from the Remote class's own private singleton field, so
        /// Local.Instance and Remote.Instance are different objects.
        /// </summary>
        private static FreashPrBillWaveLocalBI instanse;
        public static FreashPrBillWaveLocalBI Instance
        {
            get
            {
                // The instance is made on first access and reused afterwards.
                if (instanse == null)
                {
                    instanse = new FreashPrBillWaveLocalBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Overrides the Remote value so this instance reports "Local".
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        /// <summary>
        /// These methods hide the base methods rather than override them, because the base methods
        /// are not virtual. The token check therefore runs only when the call is made through a
        /// FreashPrBillWaveLocalBI-typed reference; through a base-class reference it is skipped.
        /// </summary>
        public ReturnModel<Object> GetFreashPrBillWavelist(FreashPrBillWaveReq req)
        {
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            // Both conditions must hold for a rejection. For example, a StatusNo of "-15" fails
            // the second test and the call goes on, while "0" passes both tests and the request is
            // turned away.
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                // The log line records the method name, the "Local" tag and the whole check result
                // as JSON.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillWavelist:", $"GetFreashPrBillWavelist  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetFreashPrBillWavelist(req);
        }

        /// <summary>
        /// The same token gate as the list method comes first, then the detail query.
        /// </summary>
        public ReturnModel<Object> GetFreashPrBillWaveDetail(FreashPrBillWaveReq req)
        {
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillWaveDetail:", $"GetFreashPrBillWaveDetail  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetFreashPrBillWaveDetail(req);
        }

        public ReturnModel<FreashPrBillWaveDTO> InsertFreashPrBillWave(FreashPrBillWaveReq req)
        {
            // Callers get no token gate here; the data layer's insert result is returned
            // unchanged.
            return base.InsertFreashPrBillWave(req);
        }

        /// <summary>
        /// 执行检查_判断是否有重复的未提交收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillCheckNewRequestBill(FreashPrBillWaveReq req)
        {
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetfreashPrBillCheckNewRequestBill:", $"GetfreashPrBillCheckNewRequestBill  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                // The rejection result is itself returned as the ReturnModel<Object>, so the
                // caller sees the validator's status instead of query rows.
                return checkAccessToken;
            }
            return base.GetfreashPrBillCheckNewRequestBill(req);
        }

        /// <summary>
        /// 执行添加_生成新的收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillAddNewRequestBill(FreashPrBillWaveReq req)
        {
            // A rejected token stops the bill from being created, because the base add call is
            // never reached.
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetfreashPrBillAddNewRequestBill:", $"GetfreashPrBillAddNewRequestBill  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetfreashPrBillAddNewRequestBill(req);
        }

        /// <summary>
        /// 获取生鲜收货选择列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns>生鲜收货选择列表</returns>
        public ReturnModel<Object> GetFreashPrBillWaveListChoose(FreashPrBillWaveReq req)
        {
            // The selection list is served only when the token check yields "-100" or "-15".
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillWaveListChoose:", $"GetFreashPrBillWaveListChoose  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetFreashPrBillWaveListChoose(req);
        }

        /// <summary>
        /// 收货_整货_扫描_判断商品性质及组成
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillItemCheck(FreashPrBillWaveReq req)
        {
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillItemCheck:", $"GetFreashPrBillItemCheck  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetFreashPrBillItemCheck(req);
        }

        /// <summary>
        /// 获取仓库收货任务列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillWaveStatus(FreashPrBillWaveReq req)
        {
            var checkAccessToken = ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            // The accepted statuses are repeated in every gated method, so changing them means
            // editing each copy.
            if (checkAccessToken.StatusNo != (-100).ToString()
                && checkAccessToken.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetFreashPrBillWaveStatus:", $"GetFreashPrBillWaveStatus  Local ,response:{JsonConvert.SerializeObject(checkAccessToken)}");
                return checkAccessToken;
            }
            return base.GetFreashPrBillWaveStatus(req);
        }
    }
}
