/*
 * Wraps a set of SQL Server stored procedures that feed store reports, filter lists and a summary
 * job, returning their results to callers. Each data method follows one path: create a database
 * instance, pick a connection string, open it, call one procedure with parameters copied from a
 * CallOfflineDTO, and return the resulting DataSet after the instance is disposed. No state is
 * kept between calls; the only shared input is the cached connection string in
 * SystemCacheHelper.Current. The last three methods form a group: ExecEeportSummary runs the
 * summary procedure, GetSummaryRecordList reads its progress, and ColseEeportSummary runs the
 * procedure that ends it, all on the cached connection.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using System;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// Holds no fields, so every method creates and disposes its own database instance and no two
    /// calls share a connection.
    /// </summary>
    public class DataCurrencyReport : IDataCurrencyReport
    {
        /// <summary>
        /// 获取门店
        /// </summary>
        /// <returns></returns>
        public DataSet GetBranchList(string dbConfig)
        {
            // Starts as null and is assigned only inside the using block; if Open or the query
            // throws, the exception leaves the method and no value is returned.
            DataSet DTblret = null;
            // A new instance is made for each call, and the using block disposes it when the block
            // ends, whether the query returned or threw.
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                // Only null selects the cached default: dbConfig == null uses
                // SystemCacheHelper.Current.ConnectionString, and any non-null value is used
                // exactly as given. Every method below that takes dbConfig repeats this rule.
                opr.ConnectString = dbConfig == null ?SystemCacheHelper.Current.ConnectionString: dbConfig;
                // The connection string is set before Open, so the open and the query run against
                // the string chosen on the line above.
                opr.Open();
                // The procedure takes no inputs, so an empty DbPars array is passed. The final
                // argument is 30000 here, compared with 60000 in most report calls below. A
                // DataSet is an in-memory copy, so the result stays usable after opr is disposed.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_get_branch_list", System.Data.CommandType.StoredProcedure, new DbPars[] { }, 30000);
            }
            // The DataSet filled inside the block is returned after the block ends, once opr has
            // already been disposed.
            return DTblret;
        }
        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetGoodsClsList(string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Follows the same steps as GetBranchList and differs only in the procedure name,
                // so a change to connection or argument handling belongs in both methods.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_get_cls_list", System.Data.CommandType.StoredProcedure, new DbPars[] { }, 30000);
            }
            return DTblret;
        }
        /// <summary>
        /// 销售管理报表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataSet GetSaleManagement(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                // A caller that passes null here reads from the default database. A caller that
                // passes its own string reaches another database through the same procedure.
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // The DbPars array, including both Convert.ToDateTime calls, is built after Open.
                // A null date becomes DateTime.MinValue, and a string that cannot be parsed throws
                // FormatException while the connection is already open; the using block still
                // disposes it. Eight parameters go out, and BranchFlag is typed Int here, whereas
                // GuestsAnalysis and StockAnalysis send it as VarChar.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_Sale_manage_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@BranchFlag", Value = req.BranchFlag }
                }, 60000);
            }
            // The tables and columns of the result are set by cmer_pr_rpt_Sale_manage_get; this
            // method only passes them through.
            return DTblret;


        }
        /// <summary>
        /// 销售理查报_暂时
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetSaleManagementZST(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Sends the same date, branch, group, category and level inputs as
                // GetSaleManagement, but adds @tempflag (VarChar, Size 20, from req.TempFlag) and
                // drops the branch flag. It calls cmer_pr_rpt_Sale_manage_temp_get.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_Sale_manage_temp_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 20, ParameterName = "@tempflag", Value = req.TempFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num }
                }, 60000);
            }
            // Returns the procedure's DataSet unchanged, in the same way as the other report
            // methods.
            return DTblret;

        }
        /// <summary>
        /// 销售理查报_统计
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetSaleReach(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Sends the temp variant's parameters without @tempflag, seven in total, to
                // cmer_pr_rpt_Sale_manage_analyse_get. It passes 30000 as the final argument
                // rather than 60000.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_Sale_manage_analyse_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num }
                }, 30000);
            }
            return DTblret;
        }
        /// <summary>
        /// 货场报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetFreightYard(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // This procedure uses different parameter names (@AdtFrom, @AdtTo, @AsBranchno),
                // and the dates go in as req.AdtFrom and req.AdtTo without Convert.ToDateTime, so
                // no FormatException from that conversion can occur here. The branch list is
                // declared with Size 300 rather than the 1000 used elsewhere.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_allp_info", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@AdtFrom", Value =req.AdtFrom},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@AdtTo", Value =req.AdtTo },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 300, ParameterName = "@AsBranchno", Value = req.AsBranchno }
                }, 30000);
            }
            return DTblret;
        }
        /// <summary>
        /// 价格带报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetPriceBelt(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Takes the same three inputs as GetFreightYard, plus @AsClsno from req.AsClsno.
                // That field is separate from the req.ItemClsno used by the analysis reports.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_ppline_info", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@AdtFrom", Value =req.AdtFrom},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@AdtTo", Value =req.AdtTo },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 300, ParameterName = "@AsBranchno", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 300, ParameterName = "@AsClsno", Value = req.AsClsno }
                }, 30000);
            }
            return DTblret;

        }
        /// <summary>
        /// 客流量分析报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GuestsAnalysis(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Matches GetSaleManagement's eight parameters in the same order, but calls
                // cmer_pr_rpt_custnum_analyse_get and declares @branchflag as VarChar with Size 11
                // instead of Int. The same req.BranchFlag value therefore reaches the two
                // procedures under different SQL types.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_custnum_analyse_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 11, ParameterName = "@branchflag", Value = req.BranchFlag }

                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 库存分析报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet StockAnalysis(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Only one date is sent: @adt_from, with no @adt_to or @dateflag, so req.AdtTo and
                // req.DateFlag are ignored by this report. @li_day carries req.Li_Day as an Int.
                // The trailing comma after the last DbPars is allowed in C# array initialisers.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_stock_analyse_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@li_day", Value = req.Li_Day },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 11, ParameterName = "@branchflag", Value = req.BranchFlag },
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 货场分析报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet FreightYardAnalysis(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Sends seven parameters with @groupflag before @dateflag, the reverse of the
                // order in GetSaleManagement. No branch flag is passed.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_rhc_analyse_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@groupflag", Value = req.GroupFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Int,  Size = 11, ParameterName = "@level_num", Value = req.Level_Num }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 价格带分析报表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet PriceZoneAnalysis(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Sends only five parameters, with no @groupflag or @level_num, so req.GroupFlag
                // and req.Level_Num have no effect on this report.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_pricezone_analyse_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno }
                }, 60000);
            }

            return DTblret;
        }
        /// <summary>
        /// 价格带分析报表明细
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet PriceZoneAnalysisDetail(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Adds two inputs to PriceZoneAnalysis's five: @SalePrice from req.SalePrice and
                // @OperType from req.OperType, both typed Decimal. SetFilterItem sends OperType as
                // VarChar, so the same DTO field reaches two procedures as different SQL types.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_pricezone_analyse_get_detail", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 2, ParameterName = "@dateflag", Value = req.DateFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.Decimal,  Size = 10, ParameterName = "@SalePrice", Value = req.SalePrice },
                     new DbPars(){ SqlDbType = System.Data.SqlDbType.Decimal,  Size = 20, ParameterName = "@OperType", Value = req.OperType }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 获取商品热销榜单
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetSaleWellItem(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Sends only the date range, branch list and category. GetSaleUnItem and
                // GetNewItem send exactly these four inputs as well and differ only in the
                // procedure they call.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_salewell_item_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 商品滞销榜单
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetSaleUnItem(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Same four inputs as GetSaleWellItem, sent to cmer_pr_rpt_unsale_item_get.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_unsale_item_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 获取商品屏蔽数据
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetFilterItem(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // No dates are sent. The item number goes out as @item_no with an underscore,
                // whereas SetFilterItem sends @itemno, so each name has to stay as its own
                // procedure expects.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_item_filter_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                     new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 50, ParameterName = "@item_no", Value = req.ItemNo },
                     new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 10, ParameterName = "@TypeFlag", Value = req.TypeFlag }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 获取新增商品
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet GetNewItem(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // Same parameter list as GetSaleWellItem. Which items count as new is decided
                // inside cmer_pr_rpt_new_item_get.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_new_item_get", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_from", Value =Convert.ToDateTime(req.AdtFrom)},
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.DateTime,  Size = 100, ParameterName = "@adt_to", Value = Convert.ToDateTime(req.AdtTo) },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 15, ParameterName = "@ItemClsno", Value = req.ItemClsno }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 设置屏蔽信息
        /// </summary>
        /// <param name="req"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet SetFilterItem(CallOfflineDTO req, string dbConfig)
        {
            DataSet DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                opr.Open();
                // A write procedure is run through SelectSqlByDataSet, so the caller gets back
                // whatever result set cmer_pr_rpt_item_filter_set selects, possibly none. The
                // method does not check whether any row was changed.
                DTblret = opr.SelectSqlByDataSet("cmer_pr_rpt_item_filter_set", System.Data.CommandType.StoredProcedure, new DbPars[] {
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 1000, ParameterName = "@branch_no", Value = req.AsBranchno },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 50, ParameterName = "@itemno", Value = req.ItemNo },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 10, ParameterName = "@TypeFlag", Value = req.TypeFlag },
                    new DbPars(){ SqlDbType = System.Data.SqlDbType.VarChar,  Size = 10, ParameterName = "@OperType", Value = req.OperType }
                }, 60000);
            }
            return DTblret;
        }
        /// <summary>
        /// 获取进度条
        /// </summary>
        /// <returns></returns>
        public List<SummaryRecord> GetSummaryRecordList()
        {
            // Holds typed rows rather than a DataSet. It stays null only if the call below throws,
            // in which case the method does not return.
            List<SummaryRecord> DTblret = null;
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                // Takes no dbConfig and always uses the cached connection string, so progress is
                // read from the same database in which ExecEeportSummary runs the job.
                opr.ConnectString = SystemCacheHelper.Current.ConnectionString;
                opr.Open();
                // The procedure name comes from the SqlScript.SqlStore constant rather than a
                // literal. SelectSqlStore<SummaryRecord> maps each row to a typed object, and no
                // final numeric argument is passed.
                DTblret = opr.SelectSqlStore<SummaryRecord>(SqlScript.SqlStore.pr_jalvaren_kmadv_report_ProgressBar, new DbPars[] { });
            }
            return DTblret;
        }
        /// <summary>
        /// 执行汇总
        /// </summary>
        /// <returns></returns>
        public string ExecEeportSummary()
        {
            // This method starts pr_jalvaren_kmadv_report and blocks until ExecuteSqlStore
            // returns. The progress of the job is read separately through GetSummaryRecordList.
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                // Like its two companions, this uses only the cached connection string, so a
                // caller cannot point the summary at another database.
                opr.ConnectString = SystemCacheHelper.Current.ConnectionString;
                opr.Open();
                // A failure inside the procedure surfaces as an exception from this call, so the
                // return below is reached only after a run that ended without error.
                opr.ExecuteSqlStore("pr_jalvaren_kmadv_report");
            }
            // The returned string carries no status. Callers learn the outcome from whether an
            // exception was thrown and from GetSummaryRecordList.
            return "";
        }
        /// <summary>
        /// 终止汇总
        /// </summary>
        /// <returns></returns>
        public string ColseEeportSummary()
        {

            // Opens a connection of its own, separate from the one ExecEeportSummary holds while
            // it waits, so another caller can issue this during a running summary.
            using (var opr = new DbInstance().CreateMsSqlInstance())
            {
                opr.ConnectString = SystemCacheHelper.Current.ConnectionString;
                opr.Open();
                // Runs the procedure by name with no parameters. Which session it ends is decided
                // inside pr_jalvaren_kmadv_report_killpid.
                opr.ExecuteSqlStore("pr_jalvaren_kmadv_report_killpid");
            }
            // Returns an empty string after any successful call, whether or not a summary was
            // running at the time.
            return "";
        }
    }
}
