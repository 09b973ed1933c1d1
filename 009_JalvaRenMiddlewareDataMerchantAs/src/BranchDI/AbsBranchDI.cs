/*
 * Reads branch data from one of several database editions. Create maps the configured product code
 * to a subclass. Each data method asks that subclass's GetDBHelper for a helper and runs a stored
 * procedure through it, returning typed rows or a DataSet. InitBranchList instead copies the
 * branch list into a SQLite file. The base class returns no helper, so its methods work only on a
 * subclass.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BranchDI
{
    /// <summary>
    /// Base for branch data access. Create picks the subclass by product code, as AbsCustomerDI
    /// does; the CreateXxx methods build one edition directly.
    /// </summary>
    public class AbsBranchDI : IBranchDI
    {
        public static AbsBranchDI Create(string CustId)
        {
            AbsBranchDI r = null;
            // Codes are matched as strings. "15" gets the customer database for CustId, and the
            // five listed codes get the default database. Any other value, including null, falls
            // through to BranchWXDI.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    // Unlike CreateBranchXWZXDI, this path leaves BranchNo unset.
                    r = new BranchXWZXDI(CustId);
                    break;
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    r = new BranchDefaultDI();
                    break;
                default:
                    r = new BranchWXDI();
                    break;
            }
            return r;
        }

        /// <summary>
        /// Builds a BranchWXDI with its branch and delivery flag set, without looking at the
        /// product code.
        /// </summary>
        public static AbsBranchDI CreateBranchWXDI(string branchNo, string deliveryFlag)
        {
            return new BranchWXDI() { BranchNo = branchNo, DeliveryFlag = deliveryFlag };
        }

        public static AbsBranchDI CreateBranchXWZXDI(string CustId, string branchNo)
        {
            return new BranchXWZXDI(CustId) { BranchNo = branchNo };
        }

        public static AbsBranchDI CreateDefaultDI()
        {
            return new BranchDefaultDI();
        }

        /// <summary>
        /// Because this returns null, every data method throws NullReferenceException on a plain
        /// AbsBranchDI; Create never returns one.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        public ReturnModel<List<MaPrGetBranchListResp>> GetBranchList(string rowVersion)
        {
            // A null, empty or whitespace rowVersion is sent as "", so, for example, "  " and null
            // reach the procedure as the same empty string.
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=string.IsNullOrWhiteSpace(rowVersion) ?"":rowVersion }
                };
            return GetDBHelper().GetRMList<MaPrGetBranchListResp>(ProcessRMType.SqlStore, "ma_pr_get_branch_list", p);
        }

        /// <summary>
        /// Branches the operator may see, as raw rows.
        /// </summary>
        public ReturnModel<DataSet> GetBranchList2(string operId)
        {
            // operId gets the same normalization: a blank or null value is sent as "".
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=string.IsNullOrWhiteSpace(operId) ?"":operId }
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_branch_list2", p);
        }

        /// <summary>
        /// Copies the branch list into the SQLite file at sqliteDbPath as table "BranchInfo".
        /// </summary>
        public void InitBranchList(string sqliteDbPath, string rowVersion)
        {
            try
            {
                DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=string.IsNullOrWhiteSpace(rowVersion) ?"":rowVersion}
                };
                // Passes CommData.SQLTimeOut2 as the timeout, whereas GetBranchList relies on the
                // helper's default.
                var obj = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_branch_list", p, CommData.SQLTimeOut2);
                // Only the first table of the result is copied. If obj.Data is null, this line
                // throws and control lands in the catch below.
                BranchSqlHelper.Create(sqliteDbPath, obj.Data.Tables[0], "BranchInfo").InitDB();
            }
            catch (Exception ex)
            {
                // The failure is written to the Pda log and then rethrown, so callers still see
                // it.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitBranchList  :", "InitBranchList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Virtual so an edition can override it. Unlike the methods around it, null arguments are
        /// passed on unchanged rather than being turned into "".
        /// </summary>
        public virtual ReturnModel<List<MaPrGetBranchListQueryResp>> GetBranchListQuery(string operId, string sheetType
            , string columnType, string branchno)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=operId},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@SheetType",Value=sheetType},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@ColumnType",Value=columnType},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@BranchNo",Value=branchno}
                };
            return GetDBHelper().GetRMList<MaPrGetBranchListQueryResp>(ProcessRMType.SqlStore, "ma_pr_get_branch_list_query", p);
        }

        /// <summary>
        /// 加盟店公司额度
        /// </summary>
        public ReturnModel<DataSet> GetLeagueBranchCredit(GetLeagueBranchCreditReq req)
        {
            // Each missing request field is sent as "", so the procedure receives an empty string,
            // not null, for these three parameters.
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=req.OperId ?? ""},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@BranchNo",Value=req.BranchNo ?? ""},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@DbranchNo",Value=req.DbranchNo ?? ""}
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_league_branch_credit", p);
        }

        /// <summary>
        /// 配送中心商品库存
        /// </summary>
        public ReturnModel<DataSet> GetDcBranchItemQty(GetDcBranchItemQtyReq req)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@DbranchNo",Value=req.DbranchNo ?? ""},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@ItemId",Value=req.ItemId ?? ""}
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_dc_branch_item_qty", p);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class BranchDefaultDI : AbsBranchDI
    {
        /// <summary>
        /// A new default helper is made on every call, so nothing is cached between queries.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Branch access for a customer-specific database chosen by CustId.
    /// </summary>
    public class BranchXWZXDI : AbsBranchDI
    {
        public string CustId { get; set; }
        public string BranchNo { get; set; }
        public BranchXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId on every call, so a CustId changed
            // after construction takes effect on the next query.
            var xwConnStr = MELROVANConnHelper.Create(CustId).GetConnectStr();
            return AbsHelper.CreateXWZXDBHelper(xwConnStr);
        }
    }
}
