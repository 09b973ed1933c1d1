/*
 * Updates an order's status and checks whether an order exists, both on the default database.
 * UpdateWPTOrderStatus rejects status "13" and binds the sheet number, status, operator and branch
 * as VarChar(8000) parameters. It then runs the order-status stored procedure in a single-entry
 * list through ProcessTransHelper.ProcessTrans1, using the default helper's connection string.
 * CheckWPTOrderExist reads the order master table by Sheet_No.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Data.MerchantAssistant.WPTDI
{
    public class WPTWXDI : AbsWPTDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override void UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {

            //微讯模式暂不支持退款
            if (req.Status == "13")
            {
                throw new Exception("暂不支持同意部分退款");
            }

            try
            {
                DbPars[] pars = new DbPars[]{
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=req.SheetNo},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@Status",Value=req.Status},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@OperId",Value=req.OperId},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@BranchNo",Value=req.BranchNo},
                };
                var sqlTran = new Tuple<string, DbPars[]>("ma_meltadex_Pr_set_orderstatus", pars);

                // The parameters are logged as JSON before the procedure runs, so the log shows
                // what was sent even if the call fails.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateWPTOrderStatus：UpdateWPTOrderStatus result:", JsonConvert.SerializeObject(pars));
                // ProcessTrans1 takes a list of procedure calls, so the single call is wrapped in
                // one.
                List<TransResp> transRespList = new List<TransResp>();
                TransResp transResp = new TransResp()
                {
                    SqlStore = sqlTran.Item1,
                    Pamrs = sqlTran.Item2
                };
                transRespList.Add(transResp);
                ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans1(transRespList);
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before the exception is rethrown to the
                // caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateWPTOrderStatus：UpdateWPTOrderStatus error:", ex.Message + ex.StackTrace);
                throw ex;
            }

        }
        public override bool CheckWPTOrderExist(UpdateWPTOrderStatusReq req)
        {
            DbPars[] pars = new DbPars[] {
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=req.SheetNo}
                };
            string sql = "SELECT * from meltadex_t_order_master where Sheet_No=@SheetNo";
            var result = this.GetDBHelper().GetModel<GetMainOrderMasterResp>(ProcessRMType.SQL, sql, pars);
            // A null model means no row matched the sheet number; any non-null model counts as an
            // existing order.
            if (result != null)
            {
                return true;
            }
            return false;
        }

    }
}
