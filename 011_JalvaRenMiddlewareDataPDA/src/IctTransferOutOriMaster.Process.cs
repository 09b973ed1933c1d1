/*
 * Reads the original transfer-out master rows for one approval date and branch through the stored
 * procedure pda_pr_get_transfer_out_master and returns them as a typed list inside a ReturnModel.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 调拨出库单(原始信息表)
    /// </summary>
    public class IctTransferOutOriMaster
    {
        /// <summary>
        /// 按时间
        /// </summary>
        /// <param name="approve_date"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public ReturnModel<List<Model.PDA.IctTransferOutOriMaster>> GetListByPage(string approve_date,string branch_no)
        {
            // Both inputs fall back to an empty string when null or blank, and are declared
            // VarChar of size 50, so an empty filter still reaches the procedure.
            DbPars[] parm ={
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date)?"":approve_date },
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no)?"":branch_no }
                          };
            // The generic argument names the model type in Model.PDA, which shares this class's
            // name.
            return DBHelper.Instance.GetRMList<Model.PDA.IctTransferOutOriMaster>(ProcessRMType.SqlStore, "pda_pr_get_transfer_out_master", parm);
        }

    }
}
