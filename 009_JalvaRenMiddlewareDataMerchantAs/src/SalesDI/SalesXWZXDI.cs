/*
 * Sales data-access variant for product code "15". Each database call is routed to a connection
 * chosen by the customer id that was given at construction.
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
    public class SalesXWZXDI : AbsSalesDI
    {
        /// <summary>
        /// Set once by the constructor. It selects the customer's connection on each GetDBHelper
        /// call.
        /// </summary>
        public string CustId { get; set; }

        public SalesXWZXDI(string CustId) {
            this.CustId = CustId;
        }
        #region 基础
        /// <summary>
        /// 取得系统的DB帮助类
        /// </summary>
        /// <returns></returns>
        public override AbsHelper GetDBHelper()
        {
          
            // The connection string is looked up again for CustId on every call, and the XWZX
            // helper is built on top of it.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
        #endregion

       


    }

    
}
