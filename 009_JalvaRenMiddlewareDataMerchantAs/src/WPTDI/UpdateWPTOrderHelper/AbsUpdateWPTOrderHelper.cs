/*
 * Updates an order's status through stored procedures on the database the caller supplies. Create
 * sets ReqObj and CurrentDBHelper on a DefaultUpdateWPTOrderHelper, and every protected helper
 * reads ReqObj, so both must be set before UpdateWPTOrderStatus runs. The Tuple-returning helpers
 * only build a procedure name and its parameters, which the implementing class runs inside its
 * transaction. UpdateMainOrderinfo, by contrast, executes at once through ExecuteInMainDB.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using Newtonsoft.Json;
using System;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper
{
    /// <summary>
    /// 万品通订单状态更新：Create 把请求和所用数据库交给实现类，实现类决定执行哪些存储过程。
    /// </summary>
    public abstract class AbsUpdateWPTOrderHelper
    {
        /// <summary>
        /// 本次更新的请求
        /// </summary>
        public UpdateWPTOrderStatusReq ReqObj { get; set; }

        /// <summary>
        /// 订单所在的数据库（调用方 DI 的 GetDBHelper）
        /// </summary>
        public AbsHelper CurrentDBHelper { get; set; }

        /// <summary>
        /// Always returns the default implementation and stores req and dbHelper as given, with no
        /// null check.
        /// </summary>
        public static AbsUpdateWPTOrderHelper Create(UpdateWPTOrderStatusReq req, AbsHelper dbHelper)
        {
            return new DefaultUpdateWPTOrderHelper()
            {
                ReqObj = req,
                CurrentDBHelper = dbHelper
            };
        }

        /// <summary>
        /// The caller invokes this after Create; the implementation decides which steps run.
        /// </summary>
        public abstract void UpdateWPTOrderStatus();

        /// <summary>
        /// Takes its own request argument instead of reading ReqObj.
        /// </summary>
        public abstract bool CheckWPTOrderExist(UpdateWPTOrderStatusReq req);

        /// <summary>
        /// 在订单主库上执行状态存储过程
        /// </summary>
        protected abstract void ExecuteInMainDB(DbPars[] reqPars);

        /// <summary>
        /// 订单状态、操作员、门店四个参数
        /// </summary>
        protected DbPars[] GetStatusPars()
        {
            // A new array is built on every call, so UpdateMainOrderinfo can copy and extend it
            // without affecting other steps. All four parameters are VarChar(8000).
            return new DbPars[]{
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=ReqObj.SheetNo},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@Status",Value=ReqObj.Status},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@OperId",Value=ReqObj.OperId},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@BranchNo",Value=ReqObj.BranchNo},
            };
        }

        /// <summary>
        /// 更新订单状态（事务中的一步）
        /// </summary>
        protected Tuple<string, DbPars[]> UpdateMainOrderStatusTrans()
        {
            DbPars[] pars = GetStatusPars();
            // The parameters are logged as JSON when the step is built, so the log shows what the
            // step will send, not whether it ran.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateWPTOrderStatus：UpdateMainOrderStatusTrans:", JsonConvert.SerializeObject(pars));
            return new Tuple<string, DbPars[]>("ma_kmmicro_Pr_set_orderstatus", pars);
        }

        /// <summary>
        /// 订单完成（状态 9）时结单（事务中的一步）
        /// </summary>
        protected Tuple<string, DbPars[]> FinishOrderTrans()
        {
            // CashNo is sent in place of Status; unlike the status step, this step is not logged.
            DbPars[] pars = new DbPars[]{
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=ReqObj.SheetNo},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@OperId",Value=ReqObj.OperId},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@BranchNo",Value=ReqObj.BranchNo},
                new DbPars{SqlDbType= SqlDbType.VarChar,Size=8000,ParameterName="@CashNo",Value=ReqObj.CashNo},
            };
            return new Tuple<string, DbPars[]>("ma_kmmicro_Pr_finish_order", pars);
        }

        /// <summary>
        /// 同意部分退款（状态 13）：状态参数加上退款明细（JSON）在订单主库执行。
        /// connStr 是订单库的连接，写日志用于追查。
        /// </summary>
        protected void UpdateMainOrderinfo(WPTPartRefundOrderResp extInfo, string connStr)
        {
            // A missing refund detail throws before any parameter is built or any database call is
            // made.
            if (extInfo == null)
            {
                throw new Exception("部分退款缺少退款信息extInfo");
            }
            DbPars[] statusPars = GetStatusPars();
            // Example: four status parameters give a five-element array, with the status values at
            // indexes 0 to 3 and @RefundInfo at index 4.
            DbPars[] pars = new DbPars[statusPars.Length + 1];
            statusPars.CopyTo(pars, 0);
            // The whole refund detail is serialized to JSON and sent as NVarChar with Size -1,
            // instead of the 8000 used for the status fields.
            pars[statusPars.Length] = new DbPars { SqlDbType = SqlDbType.NVarChar, Size = -1, ParameterName = "@RefundInfo", Value = JsonConvert.SerializeObject(extInfo) };
            // Only the sheet number and whether connStr is set are logged, never the connection
            // string itself.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateWPTOrderStatus：UpdateMainOrderinfo:", ReqObj.SheetNo + "," + (string.IsNullOrEmpty(connStr) ? "" : "conn set"));
            // Runs immediately rather than as a transaction step.
            ExecuteInMainDB(pars);
        }
    }
}
