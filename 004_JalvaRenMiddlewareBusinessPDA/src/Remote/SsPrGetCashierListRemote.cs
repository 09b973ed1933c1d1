/*
 * Returns the cashier list for a branch. It passes branch_no to the data-layer
 * SsPrGetCashierList.GetList and turns the resulting ReturnModel into a Stream. Any exception
 * becomes an error payload through ResultException.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
#pragma warning disable CS0168 // 声明了变量“ex”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrGetCashierListRemote : BaseBLL
    {
        public Stream GetList(SsPrGetCashierListRequest req)
        {
            // The empty list keeps Data non-null if the data call throws before ret is reassigned.
            ReturnModel<List<SsPrGetCashierList>> ret = new ReturnModel<List<SsPrGetCashierList>>
            {
                Data = new List<SsPrGetCashierList>()
            };

            try
            {
                var data = new JalvaRen.Middleware.Data.PDA.SsPrGetCashierList();
                // Only branch_no from the request is used. The data-layer model replaces the
                // placeholder.
                ret = data.GetList( req.branch_no);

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
