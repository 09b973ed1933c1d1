/*
 * Serves cashier data for a branch in two forms, both built on the data-layer
 * SsPrGetCashier.GetList(row_version, branch_no). GetCashier returns the whole list as fetched.
 * GetCashierByCashierNo fetches the same list and then picks out one cashier in memory. Both
 * convert exceptions into an error payload with ResultException and return a Stream from Result.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

using System.Linq;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
#pragma warning disable CS0168 // 声明了变量“ex”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrGetCashierRemote : BaseBLL
    {
        /// <summary>
        /// 获取收银员列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashier(SsPrGetCashierRequest req)
        {
            ReturnModel<List<SsPrGetCashier>> ret = new ReturnModel<List<SsPrGetCashier>>
            {
                Data = new List<SsPrGetCashier>()
            };

            try
            {
                var data = new JalvaRen.Middleware.Data.PDA.SsPrGetCashier();
                // row_version is passed through with branch_no. How it narrows the result is
                // decided in the data layer.
                ret = data.GetList(req.row_version, req.branch_no);

                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }

        /// <summary>
        /// 根据收银员编号获取收银员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashierByCashierNo(SsPrGetCashierRequest1 req)
        {
            ReturnModel<SsPrGetCashier> ret = new ReturnModel<SsPrGetCashier>
            {
                Data = new SsPrGetCashier()
            };

            try
            {
                var data = new JalvaRen.Middleware.Data.PDA.SsPrGetCashier();
                // There is no single-cashier query. The full branch list is loaded and then
                // filtered here.
                var retData = data.GetList(req.row_version, req.branch_no);
                // The status fields are copied across because the result type differs: a list
                // model is fetched, but a single-item model is returned.
                ret.Success = retData.Success;
                ret.Message = retData.Message;
                ret.StatusNo = retData.StatusNo;
                if (retData != null && retData.Success)
                {
                    // FirstOrDefault yields null when no cashier_no matches. For example, asking
                    // for cashier 0005 when the list holds only 0001 and 0002 gives Success true
                    // with Data null. A null list also gives Data null through the ?. operator.
                    ret.Data = retData.Data?.Where(r => r.cashier_no == req.cashier_no).FirstOrDefault();
                }
                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }
    }
}
