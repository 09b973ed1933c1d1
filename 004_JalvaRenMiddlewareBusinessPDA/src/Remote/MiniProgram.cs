/*
 * Posts a mini-program order. After the signature check it fetches the order from a remote
 * service, deserializes it as a sale request and passes it to SsPrInsertPosSaleReRemote for
 * processing. Order ids containing "J" take the JD path, which also writes the resulting totals
 * back through UpdateJDSaleOrder. Any other id takes the standard fetch-and-process path. Only a
 * successful run marks the remote command with status 2, and resp.Success mirrors that outcome.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class MiniProgram : BaseBLL
    {
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            // isSuccess stays false unless a branch sets it, so an order that does not process
            // returns Success=false and the command status is left unchanged.
            var isSuccess = false;
            var resp = new ReturnModel<string> { Data = "" };
            try
            {
                if(EncryptHelper.ValidateSig<MiniProgramRequest>(req)!=req.sig)
                {
                    resp.Message = "签名错误";
                    resp.Success = false;
                    return Result(resp);
                }
                // Contains is case-sensitive and matches "J" anywhere in the id, not only at the
                // start.
                if(req.OrderId.Contains("J"))
                 {
                    string result = new GetJDSaleOrder(branchKey).GetBossData(req);
                    var orderReq = JsonConvert.DeserializeObject<RequestModel<PosTSalessRequest>>(result);
                    var dal = new SsPrInsertPosSaleReRemote();
                    var response = dal.JDMiniProgaramProcess(orderReq.parm);
                    // On this path success is decided only by StatusNo "-100". flow_no, total_jf,
                    // new_jf and OrderId are then sent to UpdateJDSaleOrder, and its reply is not
                    // inspected.
                    if (response.StatusNo == "-100")
                    {
                        var updateinfo = new { response.Data.flow_no, response.Data.total_jf, response.Data.new_jf, req.OrderId };
                        string info = new UpdateJDSaleOrder(branchKey).GetBossData(updateinfo);
                        isSuccess = true;
                    }

                }
                else{
                    string result = new GetSaleOrder(branchKey).GetBossData(req);
                    var orderReq = JsonConvert.DeserializeObject<RequestModel<PosTSalessRequest>>(result);
                    var dal1 = new SsPrInsertPosSaleReRemote();
                    isSuccess = dal1.MiniProgaramProcess(orderReq.parm);
                    LogWriter.Current.WriteText(AllowLogType.Pda, "MiniProgram:", string.Format("GetOrderInfoAndPayInfo,UpdateTcpStatus: ret:{0}",isSuccess));
                }
                if(isSuccess)
                {
                    // The command to update is identified by req.CmdId, and ReqTemp is the payload
                    // shape for that status call.
                    var reqObj = new ReqTemp() { Id = req.CmdId, Status = 2 };
                    LogWriter.Current.WriteText(AllowLogType.Pda, "MiniProgram:", "GetOrderInfoAndPayInfo,UpdateTcpStatus: reqObj:" + JsonConvert.SerializeObject(reqObj));
                    new UpdateTcpStatus(branchKey).GetBossData<ReqTemp>(reqObj);
                }
                resp.Success = isSuccess;
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<string>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }
    }
    public class ReqTemp
    {
        public int Id { get; set; }

        public int Status { get; set; }
    }
}
