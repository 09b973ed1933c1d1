/*
 * Returns all payment methods from one SQL Server procedure, wrapped in the ReturnModel that
 * DBHelper builds.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 付款方式档案(过程pda_pr_get_payment_info)
    /// </summary>
    public class BitPaymentInfo
    {
        public ReturnModel<List<Model.PDA.BitPaymentInfo>> GetListByPage()
        {
            // No page number or size is taken. An empty parameter array is passed, and every row
            // the procedure yields is returned.
            return DBHelper.Instance.GetRMList<Model.PDA.BitPaymentInfo>(ProcessRMType.SqlStore, "pda_pr_get_payment_info", new DbPars[0], DbModelType.SqlServer, "");
        }
    }
}
