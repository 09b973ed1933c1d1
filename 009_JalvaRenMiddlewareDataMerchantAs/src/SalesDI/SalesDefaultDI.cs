/*
 * Default sales data-access variant. Create uses it for any product code not listed there, and it
 * supplies the default database helper for all inherited queries.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SalesDI
{
    /// <summary>
    /// 销售 异化类
    /// </summary>
    public class SalesDefaultDI : AbsSalesDI
    {

        #region 基础
        /// <summary>
        /// 取得系统的DB帮助类
        /// </summary>
        /// <returns></returns>
        public override AbsHelper GetDBHelper()
        {
            // Called afresh by every inherited query method.
            return AbsHelper.CreateDefaultDBHelper();

        }
        #endregion
    }
}
