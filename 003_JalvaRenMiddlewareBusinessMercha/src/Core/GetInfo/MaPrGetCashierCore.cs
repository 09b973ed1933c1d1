/*
 * Looks up cashiers for one tenant through a single shared instance that is created lazily.
 * GetList returns the data layer's cashier list for a row version and branch unchanged.
 * GetCashierByCashierNo runs that same list query and then picks one cashier from it in memory.
 * Both catch exceptions and turn them into a ReturnModel instead of rethrowing them.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CashierDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取收银员信息
    /// </summary>
    public class MaPrGetCashierCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetCashierCore instanse = null;
        /// <summary>
        /// 获取MaPrGetCashierCore实例
        /// </summary>
        public static MaPrGetCashierCore Instance
        {
            get
            {
                // The first read creates the instance, and every later read reuses it.
                if (instanse == null)
                {
                    instanse = new MaPrGetCashierCore();
                }
                return instanse;
            }
        }

        #region 获取收银员信息

        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetCashierResp>> GetList(MaPrGetCashierReq req)
        {
            // The empty list is used only on the catch path, because success returns the data
            // layer's model.
            ReturnModel<System.Collections.Generic.List<MaPrGetCashierResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetCashierResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetCashierResp>()
            };

            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                ICashierDI iDI = AbsCashierDI.Create(req.MELROVANCustId);
                return iDI.GetCashierList(req.RowVersion, req.BranchNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetCashierResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion

        #region 获取收银员信息

        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetCashierResp> GetCashierByCashierNo(GetCashierByCashierNoReq req)
        {
            // Data starts as an empty cashier object. It stays that way if the query fails and is
            // replaced by the lookup below if the query succeeds.
            ReturnModel<MaPrGetCashierResp> result = new ReturnModel<MaPrGetCashierResp>
            {
                Data = new MaPrGetCashierResp()
            };
           
            try
            {
                ICashierDI iDI = AbsCashierDI.Create(req.MELROVANCustId);
                // There is no per-cashier query. The whole list for RowVersion and BranchNo is
                // fetched and then filtered in memory.
                ReturnModel<List<MaPrGetCashierResp>> r = iDI.GetCashierList(req.RowVersion, req.BranchNo);
                // Success, Message and StatusNo are copied from the list query whether or not it
                // succeeded.
                result.Success = r.Success;
                result.Message = r.Message;
                result.StatusNo = r.StatusNo;
                if (r != null && r.Success) {
                    // Takes the first cashier whose CashierId equals CashierNo. With ids 01 and 02
                    // and CashierNo 02, Data is the second entry. With CashierNo 09, or a null
                    // list, Data becomes null rather than the empty object set above.
                    result.Data = r.Data?.Where(c => c.CashierId == req.CashierNo).FirstOrDefault();
                }
                return result;
            }
            catch (Exception er)
            {
                // Uses the ResultException reached through this, which takes no extra string
                // argument, unlike the DBHelper calls in the other methods.
                this.ResultException<MaPrGetCashierResp>(ref result, er,  this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
