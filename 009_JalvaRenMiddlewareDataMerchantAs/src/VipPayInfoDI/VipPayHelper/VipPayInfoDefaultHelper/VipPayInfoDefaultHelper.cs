/*
 * Member payment lookup against the local database only. It runs ma_pr_get_vip_pay_detail through
 * CurrentDBHelper with the parameters from GetPars and returns the result unchanged when Ret is
 * "1". Any other Ret turns the result into a SQLServerStoreLogicError carrying the procedure's
 * Msg. Exceptions are logged with their stack trace and rethrown.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper.VipPayInfoDefaultHelper
{
    public class VipPayInfoDefaultHelper : AbsVipPayInfoHelper
    {
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            try
            {
                //1.获取会员信息
                object[] objs = new object[3];
                var branchShopResult = GetBranchResult(ref objs);
                // Because of the null-conditional chain, a null Data or Ret counts as failure in
                // the same way as a Ret of "0".
                if (branchShopResult?.Data?.Ret?.ToString() != "1")
                {
                    branchShopResult.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                   .CommonResult2(branchShopResult.Data ?? new MaPrGetVipPayDetailResp()).CommonResult3(branchShopResult.Data.Msg?.ToString()).CommonResult4("JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayInfoHelper", "VipPayInfoDefaultHelper").CommonResult5("");
                }
                return branchShopResult;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA GetVipPayDetail: ", "result Message: " + ex.Message + ex.StackTrace + " ");
                throw ex;
            }
        }

        /// <summary>
        /// Thin wrapper: it queries the local database, logs the serialized result and returns it.
        /// </summary>
        private ReturnModel<MaPrGetVipPayDetailResp> GetBranchResult(ref object[] obj)
        {
            var result = CurrentDBHelper.GetRM<MaPrGetVipPayDetailResp>("ma_pr_get_vip_pay_detail", GetPars(), ref obj);
            LogWriter.Current.WriteText(AllowLogType.Pda, "BranchLinkMainVipPayInfoHelper", "GetBranchResult result:" + JsonConvert.SerializeObject(result));
            return result;
        }
    }
}
