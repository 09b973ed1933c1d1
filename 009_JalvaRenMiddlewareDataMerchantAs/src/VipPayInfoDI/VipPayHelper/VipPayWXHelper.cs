/*
 * Member payment lookup for the product codes that AbsVipPayHelper routes here. It calls
 * ma_pr_get_vip_pay_detail through the injected dbHelper with its own parameter set, which omits
 * the @pay_type input that the default path sends. A non-blank CardAmt in the result is
 * DES-decrypted in place before the result is logged. The result is then returned without
 * inspecting Ret.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Imp.Base;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper
{
    public class VipPayWXHelper : AbsVipPayHelper
    {
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            var result = dbHelper.GetRM<MaPrGetVipPayDetailResp>("ma_pr_get_vip_pay_detail", GetPars());
            // Decryption is skipped for a null, empty or whitespace CardAmt, so such values pass
            // through unchanged.
            if (!string.IsNullOrWhiteSpace(result?.Data?.CardAmt))
            {
                result.Data.CardAmt = SecurityUtil2.DecryptDES(result?.Data?.CardAmt, "YOUR_KEY");
            }

            LogWriter.Current.WriteText(AllowLogType.Pda, "VipPayWXHelper", "VipPayWXHelper result:" + JsonConvert.SerializeObject(result));
            return result;
        }
        protected DbPars[] GetPars()
        {
            List<DbPars> listPar = new List<DbPars>()
            {
                new DbPars{ SqlDbType=SqlDbType.VarChar,ParameterName="@vip_no",Value=ReqObj.VipNo},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=255,ParameterName="@ret",Value=""},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=255,ParameterName="@msg",Value=""},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=8000,ParameterName="@ls_exei",Value=""},
            };
            //传合作伙伴后的参数
            if (",29,15,19,21,4,18,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                // This list holds the same six codes that AbsVipPayHelper.Create sends here, so
                // every instance made by Create adds @BranchNo.
                listPar.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = ReqObj.BranchNo });
            }
            return listPar.ToArray();
        }
    }
}
