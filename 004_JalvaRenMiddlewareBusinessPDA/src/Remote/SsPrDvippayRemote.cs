/*
 * Returns a member's stored-value card balance as a response stream. The request's vip_no goes to
 * the data-access layer, and its result is wrapped in a ReturnModel marked successful. Any
 * exception is folded into the same model rather than propagating.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 会员充值｜中台储值邮储卡
    /// </summary>
    public class SsPrDvippayRemote : BaseBLL
    {
        public System.IO.Stream GetCardBalanch(GetCardbalanchReq req)
        {
            // Data starts as an empty response object, so the model carries a non-null payload
            // even when the lookup throws.
            REST.Util.ReturnModel<Model.PDA.ReponseDTO.GetCardbalanchResq> rm = new REST.Util.ReturnModel<Model.PDA.ReponseDTO.GetCardbalanchResq> { Data = new Model.PDA.ReponseDTO.GetCardbalanchResq() };

            try
            {
                SsPrDvippayDI ssPrDvippayDI = new SsPrDvippayDI();
                var result=ssPrDvippayDI.GetCardBalanch(req.vip_no);
                rm.SuccessResult1().SuccessResult2(result).SuccessResult3("成功")
                     .SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                   .SuccessResult5("成功").SuccessResult6(1);
                return Result(rm);
            }
            catch (Exception e)
            {
                ResultException<Model.PDA.ReponseDTO.GetCardbalanchResq>(ref rm, e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(rm);
            }
        }
    }
}
