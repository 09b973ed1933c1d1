/*
 * Checks a signature, then looks up the sale master for req.sheet_no. Only when a master row
 * exists does it run the data-layer recheck-status procedure and then send UpdateSaleOrderStatus
 * with the order id, status 2 and the master's flow_no through BaseHttpRequest.GetBossData. When
 * no master row is found, the master reader's StatusNo and Message become the error result.
 * Exceptions become an error result through ResultException.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrRefreshRecheckStatusRemote : BaseBLL
    {
        /// <summary>
        /// 手机有查看销售单据的动作，调用此slot
        /// </summary>
        public Stream Process(SsPrRefreshRecheckStatusRequest req)
        {
            ReturnModel<SsPrRefreshRecheckStatus> result = new ReturnModel<SsPrRefreshRecheckStatus>() { Data = new SsPrRefreshRecheckStatus() };
            try
            {
                // req.sig must equal the value EncryptHelper.ValidateSig computes from the same
                // request. On a mismatch the method returns at once with Success false and makes
                // no database call.
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                object[] param_out2 = new object[2] { null, null };
                // sheet_no is used as the key for the master read. The output slots s0 and s1 are
                // only logged; the row count alone decides the branch.
                var ret = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster().GetList(req.sheet_no, ref param_out2);
                var s0 = param_out2[0]?.ToString();
                var s1 = param_out2[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatusRemote，Process,SsPrPickSaleMaster result:",
                    $"SsPrRefreshRecheckStatusRemote,SsPrPickSaleMaster result:{JsonConvert.SerializeObject(ret)},parm0:{param_out2[0]},parm0:{param_out2[1]}");

                if (ret != null && ret.Data.Count() > 0)
                {
                    // The status refresh runs before the HTTP update, and its Success, Message and
                    // StatusNo become the response. The outcome of GetBossData is not read, so it
                    // does not change the reply.
                    RefreshRecheckStatus(req, result);
                    var retMaster = ret.Data.FirstOrDefault();
                    var hreq = new UpdateSaleOrderStatusReq()
                    {
                        OrderId = req.sheet_no,
                        Status = 2,
                        flow_no = retMaster.flow_no
                    };
                    ((BaseHttpRequest)new UpdateSaleOrderStatus(branchKey)).GetBossData<UpdateSaleOrderStatusReq>(hreq);
                }
                else
                {
                    // StatusNo must be a name or numeric value of ReturnEnum. Otherwise Enum.Parse
                    // throws and the catch block answers instead.
                    ReturnEnum enu = (ReturnEnum)Enum.Parse(typeof(ReturnEnum), ret.StatusNo);
                    result.CommonResult1(enu)
                        .CommonResult2(new SsPrRefreshRecheckStatus()
                        {
                            msg = ret.Message,
                            ret = "0"
                        })
                        .CommonResult3(ret.Message)
                        .CommonResult4("JalvaRen.Middleware.Business.PDA.Remote,Process", "salemasterlist")
                        .CommonResult5("")
                        .CommonResult6()
                        ;
                }
                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return Result(result);
            }
        }
        /// <summary>
        /// Copies the data-layer Process outcome into result: its Success, Message and StatusNo,
        /// plus slot 0 as ret and slot 1 as msg.
        /// </summary>
        private void RefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req, ReturnModel<SsPrRefreshRecheckStatus> result)
        {
            object[] param_out = new object[2] { null, null };
            var retRefresh = new JalvaRen.Middleware.Data.PDA.SsPrRefreshRecheckStatus().Process(req, ref param_out);
            result.Success = retRefresh.Success;
            result.Message = retRefresh.Message;
            result.StatusNo = retRefresh.StatusNo;
            result.Data.ret = param_out[0]?.ToString();
            result.Data.msg = param_out[1]?.ToString();
        }
    }
}
