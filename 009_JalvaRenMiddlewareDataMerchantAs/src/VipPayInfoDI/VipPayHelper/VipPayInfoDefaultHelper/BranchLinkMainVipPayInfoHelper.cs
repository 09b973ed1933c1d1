/*
 * Member payment lookup for a store whose member data is held in a head-office database.
 * GetVipPayDetail runs ma_pr_get_vip_pay_detail against the head-office connection, then runs the
 * same procedure locally, and the local result is only logged. When head office returns Ret "1"
 * with a non-blank LsExei, that text is executed as SQL on the local database. The caller receives
 * the head-office result, marked as a stored-procedure logic error whenever Ret is not "1".
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper.VipPayInfoDefaultHelper
{
    /// <summary>
    /// 门店需链接总店获取会员信息
    /// </summary>
    public class BranchLinkMainVipPayInfoHelper : AbsVipPayInfoHelper
    {
        /// <summary>
        /// Set by AbsVipPayInfoHelper.Create. A new helper is created from this connection string
        /// on each head-office query.
        /// </summary>
        public string MainStoreDBConnStr { get; set; }


        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            try
            {
                //1.获取主库数据
                var mainResult = GetMainShopVipPayDetail();
                // The return value of the local call is not used; only its log entry records it.
                GetBranchShopVipPayDetail();

                // The local replay of LsExei happens only when head office reports Ret "1", so a
                // failed head-office lookup skips this step.
                if (mainResult?.Data?.Ret?.ToString() == "1")
                {
                    if (!string.IsNullOrWhiteSpace(mainResult?.Data?.LsExei))
                    {
                        this.SysBranchInfo(mainResult);
                    }

                }
               

                // Any Ret other than "1", including a missing Data or Ret, is rewritten as
                // SQLServerStoreLogicError with Msg as the message and this class as the source.
                if (mainResult?.Data?.Ret?.ToString() != "1")
                {
                    mainResult.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                   .CommonResult2(mainResult.Data ?? new MaPrGetVipPayDetailResp()).CommonResult3(mainResult.Data.Msg?.ToString()).CommonResult4("JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI", "BranchLinkMainVipPayInfoHelper").CommonResult5("");
                }
                return mainResult;
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace, then rethrows so the failure still reaches the
                // caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "BranchLinkMainVipPayInfoHelper: ", "result Message: " + ex.Message + ex.StackTrace + " ");
                throw ex;
            }
        }

        /// <summary>
        /// 门店处理一下主库的数据
        /// </summary>
        private void SysBranchInfo(ReturnModel<MaPrGetVipPayDetailResp> mainResult)
        {
            // Runs the head-office SQL text on the local database with no parameters. Its return
            // value is logged but not checked, so it does not change the result this class
            // returns.
            var branchResult = this.CurrentDBHelper.ProcessRM(ProcessRMType.SQL, mainResult.Data.LsExei.ToString(), new DbPars[0]);//门店执行sql
            LogWriter.Current.WriteText(AllowLogType.Pda, "BranchLinkMainVipPayInfoHelper", "SysBranchInfo result:" + JsonConvert.SerializeObject(branchResult));
        }

        /// <summary>
        /// 门店取门店信息
        /// </summary>
        /// <returns></returns>
        private ReturnModel<MaPrGetVipPayDetailResp> GetBranchShopVipPayDetail()
        {
            // Uses CurrentDBHelper, the local helper handed to Create, with the same parameters
            // sent to head office.
            var result = CurrentDBHelper.GetRM<MaPrGetVipPayDetailResp>("ma_pr_get_vip_pay_detail", this.GetPars());
            LogWriter.Current.WriteText(AllowLogType.Pda, "BranchLinkMainVipPayInfoHelper", "GetBranchShopVipPayDetail result:" + JsonConvert.SerializeObject(result));
            return result;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        private ReturnModel<MaPrGetVipPayDetailResp> GetMainShopVipPayDetail()
        {
            // A three-slot array passed by ref to GetRM; its contents are not read afterwards.
            object[] objs = new object[3];
            // Builds a helper from MainStoreDBConnStr each time, so every call opens its own
            // head-office access.
            var result = AbsHelper.CreateDBHelper(MainStoreDBConnStr).GetRM<MaPrGetVipPayDetailResp>("ma_pr_get_vip_pay_detail", this.GetPars(), ref objs);
            LogWriter.Current.WriteText(AllowLogType.Pda, "BranchLinkMainVipPayInfoHelper", "GetMainShopVipPayDetail result:" + JsonConvert.SerializeObject(result));
            return result;
        }
    }
}
