/*
 * Bridges two member-payment operations to implementations obtained from factories.
 * AbsVipPayDetailDI.Create supplies the payment-detail lookup, and AbsInsertVipCostDI.Create
 * supplies the cost insert. GetVipPayDetail returns its ReturnModel as a Stream through Result,
 * while ToInsertVipCost returns the ReturnModel itself to an in-process caller. Both write
 * progress markers to the PDA log around the call and send exceptions to ResultException instead
 * of letting them propagate.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.VipPayDetail;
using JalvaRen.Middleware.Data.PDA.InsertVipCost;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class VipPayForDWTRemote:AccessTokenBaseBLL
    {
        public Stream GetVipPayDetail(VipPayRequest req)
        {
            LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:VipPayForDWTRemote GetVipPayDetail:",
            "VipPayForDWTRemote GetVipPayDetail begin:");
            // Data starts as an empty VipPayResponse, so the exception path still returns a
            // response object.
            ReturnModel<VipPayResponse> result = new ReturnModel<VipPayResponse> {Data=new VipPayResponse()};
            try
            {
                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:VipPayForDWTRemote GetVipPayDetail:",
               "VipPayForDWTRemote GetVipPayDetail begin1:");
                // A new implementation is created on every call, and its ReturnModel replaces the
                // placeholder.
                result = AbsVipPayDetailDI.Create().ToVipPayDetail(req);
                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:VipPayForDWTRemote GetVipPayDetail:",
               "VipPayForDWTRemote begin1 end:");
                return this.Result(result);
            }
            catch (Exception ex)
            {
                // result stays the placeholder if the factory or the lookup throws.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                return this.Result(result);
            }
        }
        /// <summary>
        /// Returns the model instead of a Stream, so the caller receives it unserialized.
        /// </summary>
        public ReturnModel<string> ToInsertVipCost(VipPayInfoRequest req)
        {
           
            LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:VipPayForDWTRemote ToInsertVipCost:",
               "ToInsertVipCost VipPayRecordSync begin:");
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
              
                // The factory's implementation does the insert; its model is returned as is.
                result = AbsInsertVipCostDI.Create().ToInsertVipCost(req);
                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:VipPayForDWTRemote ToInsertVipCost:",
               "ToInsertVipCost begin1 end:");
                return result;
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                // After ResultException has handled result, the exception message is logged again
                // under a separate label.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:老版同步会员支付记录", ex.Message);

                // The caller gets the model as ResultException left it, never the exception.
                return result;
            }

        }
    }
}
