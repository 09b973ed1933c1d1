/*
 * Implements AbsReceivingDI data access for receiving notes and return notes. The list query and
 * the detail insert go through the helper from GetDBHelper. The two approval methods instead run
 * their stored procedure through ProcessTransHelper, using that helper's ConnStr. Every method
 * turns blank string inputs into defaults before binding: mostly empty strings, with numeric
 * detail fields defaulting to "0". The approval methods build their own success ReturnModel
 * instead of taking one from the database layer.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI
{
    public class ReceivingYSZYDI : AbsReceivingDI
    {
        /// <summary>
        /// Each method calls this for its helper. The approval methods use only its ConnStr.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// 查询收货单，退货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetReceivingReturnList(MaPrGetReceivingReturnListReq req)
        {
            // Missing filters are sent as empty strings, never null, so
            // ma_pr_get_receiving_return_list always receives all five parameters. How it reads an
            // empty date, operator, supplier or sheet number is up to that procedure.
            DbPars[] pars = new DbPars[]
            {

               new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = string.IsNullOrWhiteSpace(req.BeginDate) ? "" : req.BeginDate },
               new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = (string.IsNullOrWhiteSpace(req.EndDate) ? "" : req.EndDate) },
               new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(req.OperId) ? "" : req.OperId },
               new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sup_no", Value = (string.IsNullOrWhiteSpace(req.SupNo) ? "" : req.SupNo) },
               new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = (string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo) }
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_receiving_return_list", pars);
        }

        /// <summary>
        /// 审核收货单 sheet_flag=1
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override ReturnModel<string> ApproveReceivingNote(string operId, string sheetNo)
        {
            // A blank operId or sheetNo becomes an empty string, which is still passed to the
            // procedure.
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = (string.IsNullOrWhiteSpace(operId) ? "" : operId) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = (string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo) },
            };
            var retMode = new ReturnModel<string>();

            // ProcessTrans takes a dictionary from procedure name to parameters; here it holds the
            // single entry ma_pr_approve_receiving_note. Its return value is not read, so the
            // outcome does not shape the result below. An exception thrown inside it leaves this
            // method before the success model is built.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new System.Collections.Generic.Dictionary<string, DbPars[]>
                                                                                   {{ "ma_pr_approve_receiving_note",pars }});

            // The success model records the literal 成功 twice, the runtime type name and this
            // method's name through SuccessResult4, and 1 for both SuccessResult5 and
            // SuccessResult6.
            return retMode.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// 审核退货单 sheet_flag=1
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override ReturnModel<string> ApproveReceivingReturn(string operId, string sheetNo)
        {
            // Same parameter shape as ApproveReceivingNote; only the procedure name differs.
            DbPars[] pars = new DbPars[]
             {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = (string.IsNullOrWhiteSpace(operId) ? "" : operId) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = (string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo) },
             };
            var retMode = new ReturnModel<string>();

            // Single-entry dictionary for ma_pr_approve_receiving_return. As in
            // ApproveReceivingNote, the value returned by ProcessTrans is not read.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new System.Collections.Generic.Dictionary<string, DbPars[]>
                                                                                   {{ "ma_pr_approve_receiving_return",pars }});

            // GetCurrentMethod().Name evaluates to ApproveReceivingReturn here, so the results of
            // the two approval methods can be told apart.
            return retMode.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// 收货单和退货单，明细添加（收货单不需要id，但是退货单需要，需要过滤）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<string> InsertReceivingNoteDetail(MaTReceivingNoteDetailReq req)
        {
            // Inserts one row per call. The fifteen columns and fifteen @ placeholders match by
            // position with the DbPars array below.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"	 INSERT INTO  ma_t_receiving_note_detail 
                       ( FlowId
                       ,[SheetNo]
                       ,[ItemId]
                       ,[ItemSubno]
                       ,[UnitNo]
                       ,[UnitFactor]
                       ,[OriginalPrice]
                       ,[OriginalQty]
                       ,[ActuralPrice]
                       ,[ActuralQty]
                       ,[SubAmt]
                       ,[OldFlowId]
                       ,[ProductDate]
                       ,[SalePrice]
                       ,[BranchId])
                 VALUES
                       ( @FlowId
                       ,@SheetNo 
                       ,@ItemId 
                       ,@ItemSubno 
                       ,@UnitNo 
                       ,@UnitFactor 
                       ,@OriginalPrice 
                       ,@OriginalQty 
                       ,@ActuralPrice 
                       ,@ActuralQty 
                       ,@SubAmt 
                       ,@OldFlowId 
                       ,@ProductDate 
                       ,@SalePrice
                       ,@BranchId)");
            // Every value is bound as VarChar, including prices, quantities and amounts, so any
            // conversion to the column types is left to the database. Blank FlowId, UnitFactor,
            // prices, quantities, SubAmt and SalePrice become "0". Blank text keys and OldFlowId
            // become "", and a blank ProductDate becomes null. Example: FlowId "" and SubAmt
            // "12.5" bind @FlowId as "0" and @SubAmt as "12.5".
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value =  (string.IsNullOrWhiteSpace(req.FlowId) ? "0" : req.FlowId)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = (string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = (string.IsNullOrWhiteSpace(req.ItemId) ? "" : req.ItemId)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value =  (string.IsNullOrWhiteSpace(req.ItemSubno) ? "" : req.ItemSubno) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = (string.IsNullOrWhiteSpace(req.UnitNo) ? "" : req.UnitNo) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value = (string.IsNullOrWhiteSpace(req.UnitFactor) ? "0" : req.UnitFactor)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalPrice", Value =  (string.IsNullOrWhiteSpace(req.OriginalPrice) ? "0" : req.OriginalPrice) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalQty", Value = (string.IsNullOrWhiteSpace(req.OriginalQty) ? "0" : req.OriginalQty)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralPrice", Value = (string.IsNullOrWhiteSpace(req.ActuralPrice) ? "0" : req.ActuralPrice) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralQty", Value = (string.IsNullOrWhiteSpace(req.ActuralQty) ? "0" : req.ActuralQty)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SubAmt", Value = (string.IsNullOrWhiteSpace(req.SubAmt) ? "0" : req.SubAmt)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldFlowId", Value =(string.IsNullOrWhiteSpace(req.OldFlowId) ? "" : req.OldFlowId)},
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ProductDate", Value =  (string.IsNullOrWhiteSpace(req.ProductDate) ? null : req.ProductDate) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value = (string.IsNullOrWhiteSpace(req.SalePrice) ? "0" : req.SalePrice)  },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 200, ParameterName = "@BranchId", Value =(string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId) }                 
            };
            // The ReturnModel from ProcessRM is returned unchanged, unlike the approval methods,
            // which build their own result.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);

        }
    }
}
