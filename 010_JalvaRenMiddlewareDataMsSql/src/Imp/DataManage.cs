/*
 * Serves the self-service setup screens with branches, cash registers, cashiers and scanned items
 * read from SQL Server. Each public method opens its own connection through CreateDb, sends blank
 * text arguments as "" rather than null, runs one stored procedure or one text query, and releases
 * the connection through using before returning. The branch list is paged by a two-statement
 * query: its first result set carries the total, and its second carries the rows numbered after
 * StartRow up to and including EndRow. CreateDb is protected virtual, so a subclass can supply a
 * different connection.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.Data;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 云管理（自助购设置所需的门店、收银机、收银员、商品）
    /// </summary>
    public class DataManage : IDataManage
    {
        /// <summary>
        /// 门店分页：第一个结果集为总数，第二个为当前页
        /// </summary>
        private const string QueryZzgZfBranchInfo =
            "select count(1) as Total from bi_t_branch_info where (@BranchName = '' or branch_name like '%' + @BranchName + '%');" +
            "select branch_no, branch_name, d_branchno from (" +
            "select row_number() over (order by branch_no) as RowNo, branch_no, branch_name, d_branchno from bi_t_branch_info " +
            "where (@BranchName = '' or branch_name like '%' + @BranchName + '%')) t " +
            "where RowNo > @StartRow and RowNo <= @EndRow order by RowNo";

        /// <summary>
        /// 打开数据库连接；dbConfig 为 null 时使用缓存的连接字符串
        /// </summary>
        protected virtual IDbSqlOpr CreateDb(string dbConfig)
        {
            // A new SQL Server instance is created on each call, so this class shares no
            // connection between calls.
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // Only null falls back to the cached string; an empty dbConfig is used as given.
            io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
            // The connection is returned already open. The caller owns it and must dispose it, as
            // every method here does with using.
            io.Open();
            return io;
        }

        /// <summary>
        /// 以字符串参数调用 kmmicro_Pr_update_LoginInStr，返回全部结果集
        /// </summary>
        public DataSet DataCall(string paramModel, string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                // The whole parameter string goes in one VarChar(8000) parameter, and every result
                // set the procedure produces is returned unchanged.
                return io.SelectSqlByDataSet(SqlStore.kmmicro_Pr_update_LoginInStr, CommandType.StoredProcedure, new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 8000, ParameterName = "@LoginInStr", Value = paramModel }
                }, 30000);
            }
        }

        /// <summary>
        /// 按门店名称（模糊，空为全部）分页查询门店，totalSize 返回总数；currentPage 从 1 开始
        /// </summary>
        public List<ZzgZfBranchInfo> GetZzgZfBranchInfo(string branchName, int pageSize, int currentPage, string dbConfig, ref int totalSize)
        {
            // Page numbers start at 1, and anything below 1 is treated as page 1. For currentPage
            // 3 and pageSize 20, startRow is 40 and endRow is 60, which selects rows 41 to 60.
            // Casting to long before multiplying keeps large page numbers from overflowing int.
            long startRow = (long)Math.Max(currentPage - 1, 0) * pageSize;
            long endRow = startRow + pageSize;
            List<ZzgZfBranchInfo> result = new List<ZzgZfBranchInfo>();
            using (var io = CreateDb(dbConfig))
            {
                // The name is trimmed and a blank name becomes "", which the query's (@BranchName
                // = '' or ...) test reads as no filter.
                DataSet ds = io.SelectSqlByDataSet(QueryZzgZfBranchInfo, CommandType.Text, new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@BranchName", Value = string.IsNullOrWhiteSpace(branchName) ? "" : branchName.Trim() },
                    new DbPars { SqlDbType = SqlDbType.BigInt, ParameterName = "@StartRow", Value = startRow },
                    new DbPars { SqlDbType = SqlDbType.BigInt, ParameterName = "@EndRow", Value = endRow }
                }, 30000);
                // When fewer than two result sets come back, totalSize keeps the value the caller
                // passed in and an empty list is returned.
                if (ds != null && ds.Tables.Count >= 2)
                {
                    // The total is the first column of the first row of the count set, or 0 when
                    // that set has no rows.
                    totalSize = ds.Tables[0].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[0].Rows[0][0]) : 0;
                    foreach (DataRow row in ds.Tables[1].Rows)
                    {
                        // d_branchno keeps a database NULL as null, so callers can tell a missing
                        // number from an empty one.
                        result.Add(new ZzgZfBranchInfo
                        {
                            branch_no = Convert.ToString(row["branch_no"]),
                            branch_name = Convert.ToString(row["branch_name"]),
                            d_branchno = row["d_branchno"] == DBNull.Value ? null : Convert.ToString(row["d_branchno"])
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 门店的收银机号（ss_pr_get_cashlist）
        /// </summary>
        public List<PdaPosCodeModel> GetPosCode(string dbConfig, string Branch_no)
        {
            using (var io = CreateDb(dbConfig))
            {
                // A blank branch number is sent as "" instead of null.
                return io.SelectSqlStore<PdaPosCodeModel>("ss_pr_get_cashlist", new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(Branch_no) ? "" : Branch_no }
                });
            }
        }

        /// <summary>
        /// 门店的收银员（ss_pr_get_cashierlist）
        /// </summary>
        public List<PdaCashierModel> GetPdaCashier(string branchNo, string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                return io.SelectSqlStore<PdaCashierModel>("ss_pr_get_cashierlist", new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branchNo) ? "" : branchNo }
                });
            }
        }

        /// <summary>
        /// 自助收银扫码取商品（ss_pr_get_item_detail），空的门店、商品、会员号传空串
        /// </summary>
        public List<SsPrGetItemDetail> GetItemList(string BranchNo, string ItemSubNo, string Vip_No, string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                // All three arguments are sent as "" when blank, so a lookup by item code alone
                // passes "" for the branch and the member.
                return io.SelectSqlStore<SsPrGetItemDetail>("ss_pr_get_item_detail", new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(BranchNo) ? "" : BranchNo },
                    new DbPars { SqlDbType = SqlDbType.VarChar, ParameterName = "@item_subno", Value = string.IsNullOrWhiteSpace(ItemSubNo) ? "" : ItemSubNo },
                    new DbPars { SqlDbType = SqlDbType.VarChar, ParameterName = "@vip_no", Value = string.IsNullOrWhiteSpace(Vip_No) ? "" : Vip_No }
                });
            }
        }
    }
}
