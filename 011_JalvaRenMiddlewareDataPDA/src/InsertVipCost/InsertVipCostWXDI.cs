/*
 * Records a member-card payment by one of two routes. When HttpRequestZT.IsCyraVia() is true, it
 * sends the payment over HTTP in hundredths of the amount and maps the returned flag and message
 * to a result. Otherwise it decrypts the card's encrypted balance, subtracts the payment, writes
 * the re-encrypted remainder back onto the request, and passes it to ss_pr_insert_vip_cost as an
 * extra @EncryptBalance parameter. Success and refusal from the procedure are then handled as in
 * the other variants.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Reflection;

namespace JalvaRen.Middleware.Data.PDA.InsertVipCost
{
    /// <summary>
    /// DBHelperDI_WX
    /// </summary>
    public class InsertVipCostWXDI : AbsInsertVipCostDI
    {
        /// <summary>
        /// 向数据库中写入会员卡
        /// </summary>
        public override ReturnModel<string> ToInsertVipCost(VipPayInfoRequest req)
        {
            // When this is true, the stored procedure is skipped and so is the balance rewrite
            // below.
            if (HttpRequestZT.IsCyraVia())
            {
                return this.ToInsertVipCostZT(req);
            }

            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            // Example: a decrypted balance of "100.50" with PayAmt 30.25 gives a surplus of 70.25.
            // A PayAmt larger than the balance gives a negative surplus, and decrypted text that
            // is not numeric makes Convert.ToDecimal throw.
            decimal surplus = Convert.ToDecimal(SecurityUtil2.DecryptDES(req.EncryptBalance, "<DESKEY>")) - req.PayAmt;
            // This overwrites the caller's request object before the procedure runs, so req keeps
            // the reduced balance even when the procedure refuses the payment.
            req.EncryptBalance = SecurityUtil2.EncryptDES(surplus.ToString(), "<DESKEY>");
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
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,Direction = ParameterDirection.Output, Size = 255, ParameterName = "@msg", Value = string.Empty },
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar,ParameterName = "@EncryptBalance", Value = req.EncryptBalance }
                                    };
            #endregion 构建参数


            // Slot 0 is read as @ret and slot 1 as @msg, in the order the output parameters appear
            // in pars. @EncryptBalance is an input and takes no slot.
            object[] loctalOuts = new object[2];
            DBHelper.Instance.ProcessRM("ss_pr_insert_vip_cost", pars, ref loctalOuts);
            // Only @ret equal to "0" is treated as a refusal; every other value, including null,
            // counts as success.
            if (loctalOuts[0]?.ToString() == "0")
                return RefusedByProcedure(result, loctalOuts[1]);

            result.
                SuccessResult1().
                SuccessResult2("成功").
                SuccessResult3("成功").
                SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).
                SuccessResult5(1);

            return result;
        }

        /// <summary>
        /// The HTTP route: a tuple whose first item is true becomes a success result, and anything
        /// else becomes an error result, each carrying the returned message.
        /// </summary>
        private ReturnModel<string> ToInsertVipCostZT(VipPayInfoRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };

            
            // The cast truncates anything past two decimal places; for example, 12.345 * 100 =
            // 1234.5 becomes 1234.
            int payAccount =(int)(req.PayAmt*100);
            // Item1 is read as the success flag and Item2 as the message text. The trailing 0 and
            // 2 are passed as they stand.
            var retZT = HttpRequestZT.CreateInstance().CyraViaVipPay(req.CardNo, payAccount, req.OrderNo, req.BranchNo, req.CashierNo,0,2);
            if (retZT.Item1)
            {
                // The first message slot takes the HTTP reply text, and only the second is the
                // fixed "成功".
                result.
                SuccessResult1().
                SuccessResult2(retZT.Item2).
                SuccessResult3("成功").
                SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name).
                SuccessResult5(1);
            }
            else
            {
                // The failure is reported as ThrowException, with a fixed namespace and method
                // name instead of the runtime type.
                result.
                    CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.ThrowException).
                    CommonResult2(retZT.Item2).
                    CommonResult3(retZT.Item2).
                    CommonResult4("JalvaRen.Middleware.Data.PDA.InsertVipCost", "ToInsertVipCostZT").
                    CommonResult5("");
            }

            return result;
        }
    }
}
