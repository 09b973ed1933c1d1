/*
 * Records a member-card payment by calling the stored procedure ss_pr_insert_vip_cost with the
 * card, branch, cashier, amount and order number from the request. It reads the two output values
 * back and turns them into either a success result or the shared refusal result from the base
 * class. Unlike the WX and YD variants, it has no HTTP route and does not rewrite the encrypted
 * balance.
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
    /// DBHelperDI_CX
    /// </summary>
    public class InsertVipCostCXDI : AbsInsertVipCostDI
    {
        /// <summary>
        /// 向数据库中写入会员卡
        /// </summary>
        public override ReturnModel<string> ToInsertVipCost(VipPayInfoRequest req)
        {
            // Data starts as an empty string and is not changed on either the success or the
            // refusal path.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };

            #region 存储过程
            //SqlDbType SqlDbType Value Size ParameterName
            //VarChar @card_no
            //VarChar @branch_no
            //VarChar @cashier_no
            //VarChar @pay_amt
            //VarChar @order_no
            //VarChar @ret(Output)
            //VarChar @msg(Output)

            #endregion

            #region 构建参数

            DbPars[] pars ={
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,ParameterName = "@card_no", Value =  req.CardNo },
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,ParameterName = "@branch_no", Value = req.BranchNo },
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,ParameterName = "@cashier_no", Value= req.CashierNo},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, ParameterName = "@pay_amt", Value= req.PayAmt},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,ParameterName = "@order_no", Value= req.OrderNo},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,Direction = ParameterDirection.Output, Size = 255, ParameterName = "@ret", Value = string.Empty},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,Direction = ParameterDirection.Output, Size = 255, ParameterName = "@msg", Value = string.Empty }
                                    };
            #endregion 构建参数

            // ProcessRM fills this buffer, and the code reads slot 0 as @ret and slot 1 as @msg.
            // That matches the order of the two output parameters in pars, so reordering them
            // would swap the meaning of the slots.
            object[] loctalOuts = new object[2];
            DBHelper.Instance.ProcessRM("ss_pr_insert_vip_cost", pars, ref loctalOuts);
            // Only the exact text "0" counts as a refusal. A null, an empty or any other @ret
            // value falls through to success.
            if (loctalOuts[0]?.ToString() == "0")
                return RefusedByProcedure(result, loctalOuts[1]);

            // On success both message slots are "成功" and the count is 1. The method name comes
            // from reflection, not from a literal.
            result.
                SuccessResult1().
                SuccessResult2("成功").
                SuccessResult3("成功").
                SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).
                SuccessResult5(1);

            return result;
        }
    }
}
