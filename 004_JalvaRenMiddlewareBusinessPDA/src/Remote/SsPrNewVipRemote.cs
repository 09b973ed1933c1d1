/*
 * Passes vip_type, tel_phone, ls_exeo and branch_no to the data-layer SsPrNewVip.Get and copies
 * its eight positional output parameters into the SsPrNewVip data of a ReturnModel. The request is
 * logged as JSON first. Success, Message and StatusNo come straight from the data call. Any
 * exception becomes an error result through ResultException, and both paths are serialized to a
 * Stream by Result.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization.Json;
using System.IO;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrNewVipRemote : BaseBLL
    {
        public Stream Get(SsPrNewVipRequest req)
        {
            ReturnModel<SsPrNewVip> result = new ReturnModel<SsPrNewVip>() { Data = new SsPrNewVip() };

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrNewVipRemote,  Get req:", "SsPrNewVipRemote req " + JsonConvert.SerializeObject(req) + " ");
                // The eight slots are read back by position: 0 ls_exei, 1 ret, 2 msg, 3 card_no, 4
                // card_name, 5 card_jf, 6 type_no, 7 type_nam, so the array size and that order
                // must stay in step with the data call.
                object[] param_out = new object[8]
                 { null, null, null, null, null, null, null, null };
                var ret = new JalvaRen.Middleware.Data.PDA.SsPrNewVip().Get(req.vip_type, req.tel_phone, req.ls_exeo, req.branch_no, ref param_out);
                result.Success = ret.Success;
                result.Message = ret.Message;
                result.StatusNo = ret.StatusNo;
                result.Data.ls_exei = param_out[0]?.ToString();
                result.Data.ret = param_out[1]?.ToString();
                result.Data.msg = param_out[2]?.ToString();
                result.Data.card_no = param_out[3]?.ToString();
                result.Data.card_name = param_out[4]?.ToString();
                // A null, empty or whitespace slot 5 falls back to "0", giving card_jf 0m. A
                // non-numeric string makes decimal.Parse throw, and the catch block then returns
                // an error result.
                result.Data.card_jf = decimal.Parse(string.IsNullOrWhiteSpace(param_out[5]?.ToString()) ? "0" : param_out[5].ToString());
                result.Data.type_no = param_out[6]?.ToString();
                result.Data.type_nam = param_out[7]?.ToString();
                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return Result(result);
            }
        }
    }
}
