/*
 * Same order-status update and existence check as WPTWXDI, but against a remote database whose
 * connection string is looked up per customer. GetDBHelper asks MELROVANConnHelper for that string
 * on every call. Each operation therefore queries CustomerDB once before touching the order data.
 * Unlike WPTWXDI, this variant has no status "13" guard, so every status value is passed through
 * to the stored procedure.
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
    /// <summary>
    /// This is the fallback for every unlisted product code. The database is remote and is found
    /// per customer through MELROVANConnHelper.
    /// </summary>
    public class WPTXWZXDI : AbsWPTDI
    {
        /// <summary>
        /// The customer id set at construction selects which CustomerDB row supplies the connection
        /// string.
        /// </summary>
        public string CustId { get; set; }

        public WPTXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }

        public override AbsHelper GetDBHelper()
        {
            // A failed lookup throws from GetConnectStr, so neither operation reaches the order
            // database without a connection string.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }

        public override void UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {

            try
            {
                DbPars[] pars = new DbPars[]{
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=req.SheetNo},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@Status",Value=req.Status},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@OperId",Value=req.OperId},
                    new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=8000,ParameterName="@BranchNo",Value=req.BranchNo},
                };
                var sqlTran = new Tuple<string, DbPars[]>("ma_meltadex_Pr_set_orderstatus", pars);

                // The parameters are logged before the connection lookup runs inside GetDBHelper,
                // so lookup failures also come after this entry.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateWPTOrderStatus：UpdateWPTOrderStatus result:", JsonConvert.SerializeObject(pars));
                List<TransResp> transRespList = new List<TransResp>();
                TransResp transResp = new TransResp()
                {
                    SqlStore = sqlTran.Item1,
                    Pamrs = sqlTran.Item2
                };
                transRespList.Add(transResp);
                // The helper is used only for its ConnStr; the procedure call itself runs through
                // ProcessTransHelper.
                ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans1(transRespList);
            }
            catch (Exception ex)
            {
                // Connection-lookup failures and procedure failures are both logged here with
                // their stack trace, then rethrown.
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
            // A null model means the sheet number has no order row in the customer's remote
            // database.
            var result = this.GetDBHelper().GetModel<GetMainOrderMasterResp>(ProcessRMType.SQL, sql, pars);
            if (result != null)
            {
                return true;
            }
            return false;
        }
    }
}
