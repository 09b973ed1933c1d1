/*
 * Returns a branch's cash list. It calls the data-layer SsPrGetCashlist.GetList with branch_no and
 * turns the ReturnModel into the response Stream. Exceptions become an error payload via
 * ResultException.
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
    public class SsPrGetCashlistRemote : BaseBLL
    {
        public Stream GetList(SsPrGetCashlistRequest req)
        {
            // An empty list as the default means error responses carry Data as an empty list
            // rather than null.
            ReturnModel<List<SsPrGetCashlist>> ret = new ReturnModel<List<SsPrGetCashlist>>
            {
                Data = new List<SsPrGetCashlist>()
            };

            try
            {
                var data = new JalvaRen.Middleware.Data.PDA.SsPrGetCashlist();
                // branch_no is the only request field used. The returned model replaces the
                // default.
                ret = data.GetList(req.branch_no);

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
