/*
 * Reads and writes price-adjustment sheets: header, item-detail and branch rows that share one
 * sheet number, using stored procedures and parameterized INSERT statements. The static Create
 * picks a concrete subclass from the configured product code, and callers then work through the
 * base-class methods. Each of those methods calls GetDBHelper for its own database access, so the
 * subclass decides which helper is used. The shown subclasses all return the default helper. One
 * subclass supplies its own detail insert, and another runs approval through ProcessTransHelper.
 * Each write is a separate call, so callers must send the master, detail and branch inserts for a
 * SheetNo themselves.
 */
using System.Collections.Generic;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI
{
    /// <summary>
    /// Base type holding the shared query and insert logic; it derives from DeleteBaseDI, and the
    /// subclasses below override GetDBHelper and, in two cases, one write method each.
    /// </summary>
    public class AbsGetPriceadjustmentDI : DeleteBaseDI
    {
        /// <summary>
        /// Factory that returns the data-access object for the running product; callers should use
        /// this rather than constructing a subclass, so that product-specific overrides take
        /// effect.
        /// </summary>
        public static AbsGetPriceadjustmentDI Create(string CustId)
        {
            AbsGetPriceadjustmentDI di = null;
            // The product code is compared as a string. For example, "21" yields
            // GetPriceadjustmentWXDI, "9" yields GetPriceadjustmentYSZYDI, and a code not listed,
            // such as "3", falls through to GetPriceadjustmentDefaultDI.
            switch (JalvaRen.Middleware.Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                // Code "15" is the only branch that uses CustId; every other branch ignores the
                // argument.
                case "15":
                    di = new GetPriceadjustmentXWZXDI(CustId);
                    break;
                // Codes 4, 29, 19, 21 and 18 share one subclass; adding a product here means
                // adding another case label.
                case "4":
                case "29":
                case "19":
                case "21":
                case "18":
                    di = new GetPriceadjustmentWXDI();
                    break;
                // Codes 24, 5, 27, 2 and 9 get the subclass whose approval runs through
                // ProcessTransHelper.
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    di = new GetPriceadjustmentYSZYDI();
                    break;
                // Unlisted codes still receive an instance, so di is assigned on every path and
                // Create never returns null.
                default:
                    di = new GetPriceadjustmentDefaultDI();
                    break;
            }
            return di;
        }

        #region 调价基础信息

        /// <summary>
        /// 查询调价分店信息流水表
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>> GetPriceadjustmentBranchList(string SheetNo)
        {
            // A null or whitespace SheetNo is sent as an empty string rather than null, so the
            // procedure always receives a value. The name @SheetNo must match the parameter that
            // ma_pr_get_priceadjustment_branch_list declares.
            DbPars[] pars = new[] { new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(SheetNo) ? "" : SheetNo } };
            // SqlStore makes the helper run the text as a stored procedure name, and the result
            // rows come back as a list of MaPrGetPriceadjustmentBranchListResp inside a
            // ReturnModel.
            return GetDBHelper().GetRMList<MaPrGetPriceadjustmentBranchListResp>(ProcessRMType.SqlStore, "ma_pr_get_priceadjustment_branch_list", pars);
        }

        /// <summary>
        /// 查询调价详情
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentInfoResp>> GetPriceadjustmentInfo(string SheetNo)
        {
            // Uses the same empty-string default as the branch list, but this procedure's
            // parameter is spelled @sheet_no. The two spellings follow the procedures, not each
            // other.
            DbPars[] pars = new[] { new DbPars {SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(SheetNo) ? "" : SheetNo}
            };
            return GetDBHelper().GetRMList<MaPrGetPriceadjustmentInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_priceadjustment_info", pars);
        }

        /// <summary>
        /// 查询调价信息
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="OperId"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentListResp>> GetPriceadjustmentList(string BeginDate, string EndDate, string OperId)
        {
            // Dates are sent as VarChar text, so their format is whatever the caller supplies, and
            // blank dates become empty strings. OperId is the only value passed through unchanged,
            // so a null OperId is not replaced with an empty string here.
            DbPars[] pars = new[] { 
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = string.IsNullOrWhiteSpace(BeginDate) ? "" : BeginDate } ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = string.IsNullOrWhiteSpace(EndDate) ? "" : EndDate } ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = OperId }
            };
            return GetDBHelper().GetRMList<MaPrGetPriceadjustmentListResp>(ProcessRMType.SqlStore, "ma_pr_get_priceadjustment_list", pars);
        }

        #endregion

        #region 录入调价单

        /// <summary>
        /// 生成调价单
        /// </summary>
        public ReturnModel<MaPrInsertPriceadjustmentResp> InsertPriceadjustment(string sheetNo)
        {
            // Only the sheet number is passed to ma_pr_insert_priceadjustment; a blank number
            // becomes an empty string.
            DbPars[] pars = new[] { new DbPars {
				SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
            };
            // GetRM is used instead of GetRMList, so the caller gets a single
            // MaPrInsertPriceadjustmentResp rather than a list.
            return GetDBHelper().GetRM<MaPrInsertPriceadjustmentResp>("ma_pr_insert_priceadjustment", pars);
        }

        /// <summary>
        /// 生成调价表头
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertPriceadjustmentMaster(MaTPriceadjustmentMasterReq req)
        {
            // Writes one header row for a sheet. Each @name in the statement below needs a DbPars
            // entry with the same ParameterName, so adding a column means adding both.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"INSERT INTO  ma_t_priceadjustment_master 
                           ([SheetNo]
                           ,[Branch]
                           ,[OperId]
                           ,[OperDate]
                           ,ExecuteDate
                           ,[Memo]
                           ,[UpFlag])
                     VALUES
                           (@SheetNo, 
                           @Branch,
                           @OperId, 
                           @OperDate,
                           @ExecuteDate,
                           @Memo,
                           @UpFlag)");

            // Text columns default to an empty string, but OperDate and ExecuteDate default to
            // null, so a blank date is passed as null instead of as empty text. A null req throws
            // before any database call, because its properties are read here.
            DbPars[] pars = new[] { new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo } ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@Branch", Value = string.IsNullOrWhiteSpace(req.Branch) ? "" : req.Branch } ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(req.OperId) ? "" : req.OperId } ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OperDate", Value = string.IsNullOrWhiteSpace(req.OperDate) ? null : req.OperDate }  ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@ExecuteDate", Value = string.IsNullOrWhiteSpace(req.ExecuteDate) ? null : req.ExecuteDate }  ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@Memo", Value = string.IsNullOrWhiteSpace(req.Memo) ? "" : req.Memo }  ,
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@UpFlag", Value = string.IsNullOrWhiteSpace(req.UpFlag) ? "" : req.UpFlag }  };
            // ProcessRMType.SQL runs the assembled text as a statement rather than as a procedure
            // name; the outcome comes back as a ReturnModel<string>.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, strSql.ToString(), pars);
        }

        /// <summary>
        /// 生成调价明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> InsertPriceadjustmentDetail(MaTPriceadjustmentDetailReq req)
        {
            // Virtual so that GetPriceadjustmentWXDI can supply its own version; the other
            // subclasses shown use this one.
            StringBuilder strSql = new StringBuilder();
            // One row per item and unit. It stores old and new values side by side for the
            // purchase, retail, sales, three VIP, and delivery prices.
            strSql.Append(@"	INSERT INTO  ma_t_priceadjustment_detail 
           ([FlowId]
           ,[SheetNo]
           ,[ItemId]
           ,[ItemSubno]
           ,[UnitNo]
           ,[UnitFactor]
           ,[OldPurchasePrice]
           ,[NewPurchasePrice]
           ,[OldRetailPrice]
           ,[NewRetailPrice]
           ,[OldSalesPrice]
           ,[NewSalesPrice]
           ,[OldVipPrice]
           ,[NewVipPrice]
           ,[OldVipPrice2]
           ,[NewVipPrice2]
           ,[OldVipPrice3]
           ,[NewVipPrice3]
           ,[OldDeliveryPrice]
           ,[NewDeliveryPrice])
     VALUES
           (@FlowId,
           @SheetNo,
           @ItemId, 
           @ItemSubno, 
           @UnitNo, 
           @UnitFactor,
           @OldPurchasePrice,
           @NewPurchasePrice, 
           @OldRetailPrice, 
           @NewRetailPrice,
           @OldSalesPrice,
           @NewSalesPrice, 
           @OldVipPrice, 
           @NewVipPrice, 
           @OldVipPrice2,
           @NewVipPrice2, 
           @OldVipPrice3, 
           @NewVipPrice3, 
           @OldDeliveryPrice,
           @NewDeliveryPrice
            )");

            // Identifier fields default to an empty string, while FlowId, UnitFactor and every
            // price default to the text "0". For example, a request with only ItemId and
            // NewRetailPrice set stores "0" for OldRetailPrice and for all other prices. Rows sent
            // without a FlowId all get FlowId 0.
            DbPars[] pars = new[]{new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@FlowId", Value = string.IsNullOrWhiteSpace(req.FlowId) ? "0" : req.FlowId},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@ItemId", Value = string.IsNullOrWhiteSpace(req.ItemId) ? "" : req.ItemId},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@ItemSubno", Value = string.IsNullOrWhiteSpace(req.ItemSubno) ? "" : req.ItemSubno},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@UnitNo", Value = string.IsNullOrWhiteSpace(req.UnitNo) ? "" : req.UnitNo},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@UnitFactor", Value = string.IsNullOrWhiteSpace(req.UnitFactor) ? "0" : req.UnitFactor}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldPurchasePrice", Value = string.IsNullOrWhiteSpace(req.OldPurchasePrice) ? "0" : req.OldPurchasePrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewPurchasePrice", Value = string.IsNullOrWhiteSpace(req.NewPurchasePrice) ? "0" : req.NewPurchasePrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldRetailPrice", Value = string.IsNullOrWhiteSpace(req.OldRetailPrice) ? "0" : req.OldRetailPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewRetailPrice", Value = string.IsNullOrWhiteSpace(req.NewRetailPrice) ? "0" : req.NewRetailPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldSalesPrice", Value = string.IsNullOrWhiteSpace(req.OldSalesPrice) ? "0" : req.OldSalesPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewSalesPrice", Value = string.IsNullOrWhiteSpace(req.NewSalesPrice) ? "0" : req.NewSalesPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice", Value = string.IsNullOrWhiteSpace(req.OldVipPrice) ? "0" : req.OldVipPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice", Value = string.IsNullOrWhiteSpace(req.NewVipPrice) ? "0" : req.NewVipPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice2", Value = string.IsNullOrWhiteSpace(req.OldVipPrice2) ? "0" : req.OldVipPrice2},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice2", Value = string.IsNullOrWhiteSpace(req.NewVipPrice2) ? "0" : req.NewVipPrice2}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice3", Value = string.IsNullOrWhiteSpace(req.OldVipPrice3) ? "0" : req.OldVipPrice3}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice3", Value = string.IsNullOrWhiteSpace(req.NewVipPrice3) ? "0" : req.NewVipPrice3},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldDeliveryPrice", Value = string.IsNullOrWhiteSpace(req.OldDeliveryPrice) ? "0" : req.OldDeliveryPrice},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewDeliveryPrice", Value = string.IsNullOrWhiteSpace(req.NewDeliveryPrice) ? "0" : req.NewDeliveryPrice}
            };
            // Executes as plain SQL through the same helper path as the header insert.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, strSql.ToString(), pars);
        }

        /// <summary>
        /// 生成调价门店明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertPriceadjustmentBranch(MaTPriceadjustmentBranchReq req)
        {
            // Links a sheet to a single branch; a sheet that covers several branches needs one
            // call per BranchId.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"	 INSERT INTO  ma_t_priceadjustment_branch 
                       ( [SheetNo]
                        ,[BranchId]
                       )
                 VALUES
                       ( @SheetNo
                        ,@BranchId 
                       )");
            // Both values default to an empty string, so a blank BranchId is stored as empty text
            // rather than rejected.
            DbPars[] pars = new[]{
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@BranchId", Value = string.IsNullOrWhiteSpace(req.BranchId) ? "" : req.BranchId}};
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, strSql.ToString(), pars);
        }

        /// <summary>
        /// 调价核准
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> ApprovePriceadjustment(string operId, string sheetNo)
        {
            // A blank operator or sheet number becomes an empty string before it reaches the
            // procedure.
            DbPars[] pars = new[]{
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo}
            };
            // Runs ma_pr_approve_priceadjustment through ProcessRM with SqlStore, so the returned
            // model comes from the helper. GetPriceadjustmentYSZYDI replaces this with a
            // transaction-based path.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_priceadjustment", pars);
        }

        #endregion
    }

    /// <summary>
    /// Serves product codes 4, 18, 19, 21 and 29. It uses the default helper and its own
    /// InsertPriceadjustmentDetail.
    /// </summary>
    public class GetPriceadjustmentWXDI : AbsGetPriceadjustmentDI
    {
        /// <summary>
        /// Called by every inherited method before it touches the database, so this choice of
        /// helper applies to all queries and inserts for these products.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// Builds the same statement and the same blank-value defaults as the base detail insert.
        /// Changes to the base version therefore do not reach these products unless they are
        /// repeated here.
        /// </summary>
        public override ReturnModel<string> InsertPriceadjustmentDetail(MaTPriceadjustmentDetailReq req)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"	INSERT INTO  ma_t_priceadjustment_detail 
           ([FlowId]
           ,[SheetNo]
           ,[ItemId]
           ,[ItemSubno]
           ,[UnitNo]
           ,[UnitFactor]
           ,[OldPurchasePrice]
           ,[NewPurchasePrice]
           ,[OldRetailPrice]
           ,[NewRetailPrice]
           ,[OldSalesPrice]
           ,[NewSalesPrice]
           ,[OldVipPrice]
           ,[NewVipPrice]
           ,[OldVipPrice2]
           ,[NewVipPrice2]
           ,[OldVipPrice3]
           ,[NewVipPrice3]
           ,[OldDeliveryPrice]
           ,[NewDeliveryPrice])
     VALUES
           (@FlowId,
           @SheetNo,
           @ItemId, 
           @ItemSubno, 
           @UnitNo, 
           @UnitFactor,
           @OldPurchasePrice,
           @NewPurchasePrice, 
           @OldRetailPrice, 
           @NewRetailPrice,
           @OldSalesPrice,
           @NewSalesPrice, 
           @OldVipPrice, 
           @NewVipPrice, 
           @OldVipPrice2,
           @NewVipPrice2, 
           @OldVipPrice3, 
           @NewVipPrice3, 
           @OldDeliveryPrice,
           @NewDeliveryPrice
            )");

            // As in the base method, identifiers default to an empty string and FlowId, UnitFactor
            // and all prices default to "0".
            DbPars[] pars = new[]{new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@FlowId", Value = string.IsNullOrWhiteSpace(req.FlowId) ? "0" : req.FlowId},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@ItemId", Value = string.IsNullOrWhiteSpace(req.ItemId) ? "" : req.ItemId},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@ItemSubno", Value = string.IsNullOrWhiteSpace(req.ItemSubno) ? "" : req.ItemSubno},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@UnitNo", Value = string.IsNullOrWhiteSpace(req.UnitNo) ? "" : req.UnitNo},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@UnitFactor", Value = string.IsNullOrWhiteSpace(req.UnitFactor) ? "0" : req.UnitFactor}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldPurchasePrice", Value = string.IsNullOrWhiteSpace(req.OldPurchasePrice) ? "0" : req.OldPurchasePrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewPurchasePrice", Value = string.IsNullOrWhiteSpace(req.NewPurchasePrice) ? "0" : req.NewPurchasePrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldRetailPrice", Value = string.IsNullOrWhiteSpace(req.OldRetailPrice) ? "0" : req.OldRetailPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewRetailPrice", Value = string.IsNullOrWhiteSpace(req.NewRetailPrice) ? "0" : req.NewRetailPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldSalesPrice", Value = string.IsNullOrWhiteSpace(req.OldSalesPrice) ? "0" : req.OldSalesPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewSalesPrice", Value = string.IsNullOrWhiteSpace(req.NewSalesPrice) ? "0" : req.NewSalesPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice", Value = string.IsNullOrWhiteSpace(req.OldVipPrice) ? "0" : req.OldVipPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice", Value = string.IsNullOrWhiteSpace(req.NewVipPrice) ? "0" : req.NewVipPrice}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice2", Value = string.IsNullOrWhiteSpace(req.OldVipPrice2) ? "0" : req.OldVipPrice2},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice2", Value = string.IsNullOrWhiteSpace(req.NewVipPrice2) ? "0" : req.NewVipPrice2}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldVipPrice3", Value = string.IsNullOrWhiteSpace(req.OldVipPrice3) ? "0" : req.OldVipPrice3}, 
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewVipPrice3", Value = string.IsNullOrWhiteSpace(req.NewVipPrice3) ? "0" : req.NewVipPrice3},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@OldDeliveryPrice", Value = string.IsNullOrWhiteSpace(req.OldDeliveryPrice) ? "0" : req.OldDeliveryPrice},
				new DbPars { SqlDbType = System.Data.SqlDbType.VarChar,Size=500, ParameterName = "@NewDeliveryPrice", Value = string.IsNullOrWhiteSpace(req.NewDeliveryPrice) ? "0" : req.NewDeliveryPrice}
            };
            // Sent through this class's GetDBHelper, which is the default helper.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, strSql.ToString(), pars);
        }
    }

    /// <summary>
    /// Serves product codes 2, 5, 9, 24 and 27. Only approval differs from the base behaviour.
    /// </summary>
    public class GetPriceadjustmentYSZYDI : AbsGetPriceadjustmentDI
    {
        /// <summary>
        /// Supplies both the helper for inherited methods and, through ConnStr, the connection used
        /// by the approval transaction.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// Approves a sheet by running the same procedure and parameters as the base method, but
        /// inside ProcessTransHelper instead of ProcessRM.
        /// </summary>
        public override ReturnModel<string> ApprovePriceadjustment(string operId, string sheetNo)
        {
            // The parameter names and empty-string defaults are the same as in the base approval,
            // so the procedure sees identical input.
            DbPars[] pars = new[]{
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
                new DbPars { SqlDbType = System.Data.SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo}
            };
            // rm starts empty and is filled only by the result chain at the end of the method.
            ReturnModel<string> rm = new ReturnModel<string>();
            // The dictionary maps the procedure name to its parameters, so ProcessTrans receives a
            // single entry. The helper's connection string decides which database the transaction
            // runs against.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]> { 
                { "ma_pr_approve_priceadjustment", pars}
            });
            // The chain fills the model step by step. SuccessResult2 and SuccessResult3 both
            // receive the same message text, SuccessResult4 receives this object's runtime type
            // name and the current method name, and SuccessResult5 and SuccessResult6 each receive
            // 1.
            return rm.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }
    }

    /// <summary>
    /// Used for every product code that the switch in Create does not list. It inherits all base
    /// behaviour.
    /// </summary>
    public class GetPriceadjustmentDefaultDI : AbsGetPriceadjustmentDI
    {
        /// <summary>
        /// This override only supplies the default helper; there are no other product-specific
        /// changes here.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
