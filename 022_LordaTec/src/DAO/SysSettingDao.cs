/*
 * Reads system settings from the SysSetting table and checks for and queries the SysSettingTracing
 * table, each method building its own SQL, running it through DbHelper and converting the result
 * with BaseUtil. The class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LordaTec.CommonUtil;
using System.Data.SqlClient;
using LordaTec.Model;


namespace LordaTec.DAO
{
    public class SysSettingDao
    {
        /// <summary>
        /// 系统设置表
        /// </summary>
        public DataTable GetSysSettingDt()
        {
            DataTable result = new DataTable();

            string sql = " SELECT Id,value FROM SysSetting ";

            result = DbHelper.ExecuteDataTable(sql, new SqlParameter[0]);

            return result;
        }
        /// <summary>
        /// 最大流水号
        /// </summary>
        public int GetSysSettingTracingMaxFlowId()
        {
            string sql = " select MAX(FlowId) from SysSettingTracing ";

            return BaseUtil.VarToInt(DbHelper.GetScalar(sql, new SqlParameter[0]));
        }
        /// <summary>
        /// 检查是否存在表名SysSettingTracing
        /// </summary>
        public bool IsExistsSysSettingTracing()
        {
            bool isExists = false;

            // object_id yields NULL when SysSettingTracing does not exist, so the query then
            // returns no row instead of 1.
            string sql = string.Format(" select 1 from sysobjects where id = object_id('SysSettingTracing') ");

            object obj = DbHelper.GetScalar(sql, new SqlParameter[0]);

            // Any result below 1 counts as absent; only a returned 1 means the table exists.
            isExists = BaseUtil.VarToInt(obj) < 1 ? false : true;

            return isExists;
        }
        /// <summary>
        /// 根据Id获取value(Id唯一)
        /// </summary>
        public string GetSysSettingById(string Id)
        {
            string sql = " select Value from SysSetting where Id = @Id ";

            // A null Id is sent as an empty string.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", Id ?? string.Empty) };

            return BaseUtil.VarToStr(DbHelper.GetScalar(sql, parameters));
        }
        public List<SysSetting> GetSysSettingByIds(string Ids)
        {
            List<SysSetting> result = new List<SysSetting>();

            // A null or empty Ids still splits into one empty element, so the query becomes in
            // (@Id0) with an empty value.
            string[] idArr = (Ids ?? string.Empty).Split(',');
            List<string> paramNames = new List<string>();
            List<SqlParameter> paramList = new List<SqlParameter>();
            for (int j = 0; j < idArr.Length; j++)
            {
                string id = idArr[j].Trim();
                // Quoted items are unwrapped and doubled quotes undone, e.g. 'a''b' becomes a'b; a
                // lone quote is shorter than 2 and kept as is.
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'"))
                {
                    id = id.Substring(1, id.Length - 2).Replace("''", "'");
                }
                // Each item gets its own numbered parameter, e.g. "'A', B" gives @Id0=A and @Id1=B
                // and the clause in (@Id0,@Id1).
                paramNames.Add("@Id" + j);
                paramList.Add(new SqlParameter("@Id" + j, id));
            }

            string sql = " select Id,Value from SysSetting where Id in (" + string.Join(",", paramNames.ToArray()) + ") ";

            DataTable dt = DbHelper.ExecuteDataTable(sql, paramList.ToArray());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Id is trimmed but Value is kept exactly as stored.
                    result.Add(new SysSetting
                    {
                        Id = dt.Rows[i]["Id"].ToString().Trim(),
                        Value = dt.Rows[i]["Value"].ToString()
                    });
                }
            }

            return result;
        }
    }
}
