/*
 * Reads system parameters from SQL Server in two ways. Two parameterless stored procedures return
 * the whole parameter list as model rows, and two single-value lookups run inline SQL against
 * sys_t_system and sys_t_setting. No state is kept between calls.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 系统参数：PDA下载全部参数(pda_pr_get_system；大玩家系列dwt_pr_get_system)，或按编号取参数值
    /// </summary>
    public class SystSystem
    {
        public ReturnModel<List<Model.PDA.SystSystem>> GetListByPage()
        {
            // Passes an empty parameter array because the procedure takes no inputs.
            // GetForDwtListByPage is identical apart from the procedure name.
            return DBHelper.Instance.GetRMList<Model.PDA.SystSystem>(ProcessRMType.SqlStore, "pda_pr_get_system", new DbPars[0], DbModelType.SqlServer, "");
        }

        public ReturnModel<List<Model.PDA.SystSystem>> GetForDwtListByPage()
        {
            return DBHelper.Instance.GetRMList<Model.PDA.SystSystem>(ProcessRMType.SqlStore, "dwt_pr_get_system", new DbPars[0], DbModelType.SqlServer, "");
        }

        /// <summary>
        /// sys_t_system中参数的值；没有该参数时为""
        /// </summary>
        public string GetSystSystem(string sys_var_id)
        {
            // Only the first column of the query is used as the result. If more than one row
            // shared a sys_var_id, this line alone would not show which value is returned.
            return DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select sys_var_value from sys_t_system where sys_var_id=@sys_var_id",
                new[] { PdaSql.Str("@sys_var_id", sys_var_id, 50) }, DbModelType.SqlServer);
        }

        /// <summary>
        /// 助手自己的设置(sys_t_setting)的值；没有该设置时为""
        /// </summary>
        public string GetSysSetting(string setting_id)
        {
            return DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select setting_value from sys_t_setting where setting_id=@setting_id",
                new[] { PdaSql.Str("@setting_id", setting_id, 50) }, DbModelType.SqlServer);
        }
    }
}
