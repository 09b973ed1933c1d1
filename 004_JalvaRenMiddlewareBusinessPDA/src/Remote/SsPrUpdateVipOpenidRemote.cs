/*
 * Updates a vip openid through the data-layer Process call and copies its Success, Message and
 * StatusNo, plus two values returned by reference, into a SsPrUpdateVipOpenid response that is
 * serialized to a stream. The request is logged as JSON first.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrUpdateVipOpenidRemote :  AccessTokenBaseBLL
    {
        public Stream Update(SsPrUpdateVipOpenidRequest req)
        {

            var resp = new ReturnModel<SsPrUpdateVipOpenid>()
            {
                Data = new SsPrUpdateVipOpenid()
            };
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenidRemote,  Get req:", String.Format("{0}{1}{2}", "SsPrUpdateVipOpenidRemote req ", JsonConvert.SerializeObject(req), " "));
                // Process fills this two-slot array by reference: slot 0 becomes ret and slot 1
                // becomes msg. A slot left null yields a null field through ?. instead of
                // throwing.
                var paraOther=new object[2];
                var response = new JalvaRen.Middleware.Data.PDA.SsPrUpdateVipOpenid().Process(req, ref paraOther);

                resp.Success=response.Success;
                resp.Message=response.Message;
                resp.StatusNo=response.StatusNo;
                resp.Data.ret=paraOther[0]?.ToString();
                resp.Data.msg=paraOther[1]?.ToString();

                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<SsPrUpdateVipOpenid>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }
    }
}
