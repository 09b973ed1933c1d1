using System;
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class CotSalesOrderOriMasterRemote : AccessTokenBaseBLL
    {
        public Stream GetList(CotSalesOrderOriMasterRequest req)
        {
            // Pre-filled empty Data survives only on mismatch or when the lookup throws before
            // assignment.
            ReturnModel<System.Collections.Generic.List<CotSalesOrderOriMaster>> result = new ReturnModel<System.Collections.Generic.List<CotSalesOrderOriMaster>>()
            {
                Data = new System.Collections.Generic.List<CotSalesOrderOriMaster>()
            };
            try
            {
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // Argument order here is approve_date, then branch_no.
                result = new JalvaRen.Middleware.Data.PDA.CotSalesOrderOriMaster().GetListByPage(req.approve_date, req.branch_no);

                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }
    }
}
