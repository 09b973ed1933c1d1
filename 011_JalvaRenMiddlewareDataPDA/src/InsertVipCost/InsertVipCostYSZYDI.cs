/*
 * Records a member-card payment for an order by one of two routes. When HttpRequestZT.IsCyraVia()
 * holds, the charge goes to the remote CyraViaVipPay call and its (ok, text) tuple becomes the
 * result. Otherwise the stored procedure ss_pr_insert_vip_cost runs locally and its two output
 * values decide between refusal and success. Both routes build their answer through the same
 * chained ReturnModel calls.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using System.Reflection;

namespace JalvaRen.Middleware.Data.PDA.InsertVipCost
{
    /// <summary>
    /// DBHelperDI_YSZY：接中台的门店由中台扣款，否则写本地会员卡消费(ss_pr_insert_vip_cost)
    /// </summary>
    public class InsertVipCostYSZYDI : AbsInsertVipCostDI
    {
        /// <summary>
        /// 向数据库中写入会员卡
        /// </summary>
        public override ReturnModel<string> ToInsertVipCost(VipPayInfoRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            if (HttpRequestZT.IsCyraVia())
            {
                // The amount is sent in hundredths: a PayAmt of 12.34 becomes 1234, and the int
                // cast drops any smaller fraction.
                var retZT = HttpRequestZT.CreateInstance().CyraViaVipPay(req.CardNo, (int)(req.PayAmt * 100), req.OrderNo, req.BranchNo, req.CashierNo, 0, 2);
                // A false first item returns an error carrying the remote text, and the local
                // procedure is never run on this route.
                if (!retZT.Item1)
                {
                    return result.CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.ThrowException).CommonResult2(retZT.Item2)
                        .CommonResult3(retZT.Item2).CommonResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).CommonResult5("");
                }
                return result.SuccessResult1().SuccessResult2(retZT.Item2).SuccessResult3("成功")
                    .SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5(1);
            }

            // Unlike the remote route, pay_amt is passed to the procedure unscaled, and @ret and
            // @msg are outputs of up to 255 characters.
            DbPars[] pars ={
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,ParameterName = "@card_no", Value =  req.CardNo },
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,ParameterName = "@branch_no", Value = req.BranchNo },
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,ParameterName = "@cashier_no", Value= req.CashierNo},
                                      new DbPars() { SqlDbType = SqlDbType.VarChar, ParameterName = "@pay_amt", Value= req.PayAmt},
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,ParameterName = "@order_no", Value= req.OrderNo},
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,Direction = ParameterDirection.Output, Size = 255, ParameterName = "@ret", Value = string.Empty},
                                      new DbPars() { SqlDbType = SqlDbType.VarChar,Direction = ParameterDirection.Output, Size = 255, ParameterName = "@msg", Value = string.Empty }
                                    };
            object[] loctalOuts = new object[2];
            DBHelper.Instance.ProcessRM("ss_pr_insert_vip_cost", pars, ref loctalOuts);
            // Only an exact "0" in the first output counts as a refusal, so a null or any other
            // value falls through to success.
            if (loctalOuts[0]?.ToString() == "0")
                return RefusedByProcedure(result, loctalOuts[1]);

            return result.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功")
                .SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5(1);
        }
    }
}
