/*
 * Builds a SQL table expression for a branch's manage scope, for a caller to splice into a larger
 * query. It reads the branch's scope and flag: for flag "0" it returns a subquery of every item
 * not listed in that scope's entries, otherwise the plain BranchManageScopeEntry table name.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LordaTec.DAO
{
  public  class CommonDao
    {

        /// <summary>
        /// 获取机构管理区域的条目，如果机构管控方式不是全部管控，则返回子查询，否则返回母表
        /// </summary>
        public static string GetBranchManageScopeEntryStr(string branchId)
        {
            string strSql = @"select b.ManageScope,bms.ManageFlag from Branch b
                            left join BranchManageScope bms on b.ManageScope=bms.Id
                            where b.Id=@branchId";
            // A null branchId is sent as DBNull, which matches no row and so falls through to the
            // table name.
            DataTable dtScope = DbHelper.ExecuteDataTable(strSql, new SqlParameter[] { new SqlParameter("@branchId", (object)branchId ?? DBNull.Value) });
            string strScopeEntryStr = "";
            // Only the first row is read. A missing scope leaves the flag empty rather than "0".
            if (dtScope != null && dtScope.Rows.Count > 0 && dtScope.Rows[0]["ManageFlag"].ToString() == "0")
            {
                // The values are written into the SQL text, so single quotes are doubled. Item.Id
                // fills both FlowId and ItemId.
                strScopeEntryStr = string.Format(@"(select Item.Id FlowId,'{0}' ScopeId,Item.Id ItemId from Item where Id
                                        not in
                                        (	                
                                            select b.ItemId from BranchManageScope a
                                            inner join BranchManageScopeEntry b on a.Id=b.ScopeId
                                            inner join Branch c on a.Id=c.ManageScope
                                            where c.Id='{1}'
                                        ))", dtScope.Rows[0]["ManageScope"].ToString().Replace("'", "''"), (branchId ?? "").Replace("'", "''"));
            }
            else
            {
                // The spaces on either side let the name be concatenated straight into the
                // caller's SQL.
                strScopeEntryStr = " BranchManageScopeEntry ";
            }
            return strScopeEntryStr;

        }

   }
}
