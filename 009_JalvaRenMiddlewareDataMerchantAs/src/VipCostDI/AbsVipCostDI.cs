/*
 * Records member-card payments, refunds and deposits through stored procedures. Create reads the
 * configured product code and returns one of two subclasses that differ only in the database
 * GetDBHelper returns, and every data method asks GetDBHelper for its connection when it is
 * called. Payments and refunds go through GetInsertVipCostParmList, which turns the request and
 * list into one stored-procedure step per card. InsertVipCost hands all those steps to
 * ProcessTransHelper2 in one call and turns any exception into a failed ReturnModel. Deposits call
 * their procedure directly on the edition database through ProcessRM.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI
{
    /// <summary>
    /// Member-card payments (vip cost) and deposits. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsVipCostDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // Create never returns the base type itself, and both subclasses below override this.
            // Every data method uses the result without a null check.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsVipCostDI Create(string CustId)
        {
            AbsVipCostDI di = null;
            // The product code is read on each Create call, so the choice is fixed per returned
            // instance. For any code other than "15", including a missing one, CustId is not used.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new VipCostXWZXDI(CustId);
            }
            else
            {
                di = new VipCostDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// One ma_pr_insert_vip_cost call per card: model first, then every entry of list (a
        /// null list adds nothing). Each entry runs on this edition's database, so the caller can
        /// run them in one transaction with its other steps.
        /// </summary>
        public List<TransResp1> GetInsertVipCostParmList(MaPrInsertVipCostReq model, List<MaPrInsertVipCostReq> list = null)
        {
            // Steps keep this order: model first, then the list entries in their own order, with a
            // null model and null entries skipped. Example: model M and list [A, null, B] give
            // three steps M, A, B; a null model and a null list give an empty list.
            var cards = new List<MaPrInsertVipCostReq>();
            if (model != null)
            {
                cards.Add(model);
            }
            if (list != null)
            {
                cards.AddRange(list.Where(x => x != null));
            }
            // GetDBHelper is called once, before any step is built, so every step carries the same
            // connection string.
            string connStr = GetDBHelper().ConnStr;
            // ToList builds the steps now, while connStr holds the value just read; each card maps
            // onto the same seven parameters.
            return cards.Select(x => new TransResp1()
            {
                SqlStore = "ma_pr_insert_vip_cost",
                CmdType = CommandType.StoredProcedure,
                CurrentSqlConnStr = connStr,
                Pamrs = new DbPars[] {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@card_no", Value = x.CardNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = x.BranchNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cashier_no", Value = x.CashierNo },
                    new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@pay_amt", Value = x.PayAmt },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@order_no", Value = x.OrderNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@encrypt_balance", Value = x.EncryptBalance },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sale_way", Value = x.SaleWay },
                }
            }).ToList();
        }

        /// <summary>
        /// 会员卡扣款：所有卡在一个事务中扣款，成功返回 Success，出错返回失败和错误信息
        /// </summary>
        public ReturnModel<string> InsertVipCost(MaPrInsertVipCostReq model, List<MaPrInsertVipCostReq> list)
        {
            var result = new ReturnModel<string>();
            try
            {
                // The steps are built inside the try, so an exception from GetDBHelper or from
                // building the steps is also returned as a failure rather than thrown.
                ProcessTransHelper2.Create().ExecuteAll(GetInsertVipCostParmList(model, list));
                // The success payload is model.OrderNo; when model is null the payload is null,
                // even if list entries were charged.
                return CommonDealReturnModel.Success(result, model?.OrderNo);
            }
            catch (Exception ex)
            {
                // Message and stack trace go to the Pda log; the returned result carries only
                // ex.Message.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertVipCost :", "InsertVipCost ex:" + ex.Message + "," + ex.StackTrace);
                // The error code is the numeric value of ReturnEnum.ThrowException, converted to a
                // string.
                return CommonDealReturnModel.Fail(result, ((int)ReturnEnum.ThrowException).ToString(), ex.Message, "");
            }
        }

        /// <summary>
        /// 会员卡退款：与扣款同一过程，由 SaleWay（"B"）区分
        /// </summary>
        public ReturnModel<string> InsertVipCostRefund(MaPrInsertVipCostReq model, List<MaPrInsertVipCostReq> list)
        {
            // This method does not set SaleWay itself, so the caller must put the refund value
            // into each request before calling.
            return InsertVipCost(model, list);
        }

        /// <summary>
        /// 会员卡充值
        /// </summary>
        public ReturnModel<string> InsertDepositMoneyInVipCard(MaPrInsertVipDepositMoneyReq req)
        {
            // Properties map one-to-one onto procedure parameters despite mixed casing, e.g.
            // TradeNo, Memo, encryptBalance, userId and CardSource. The three amounts go as
            // Decimal and the rest as VarChar(500).
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@card_no", Value = req.card_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = req.branch_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cashier_no", Value = req.cashier_no },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@pay_amt", Value = req.pay_amt },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@cz_amt", Value = req.cz_amt },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@zs_amt", Value = req.zs_amt },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@pay_way", Value = req.pay_way },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@order_no", Value = req.order_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cler_no", Value = req.cler_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@czsuit_no", Value = req.czsuit_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@trade_no", Value = req.TradeNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cash_no", Value = req.cash_no },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@encrypt_balance", Value = req.encryptBalance },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@user_id", Value = req.userId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@card_source", Value = req.CardSource },
            };
            // A deposit is one direct ProcessRM call on the edition database, not a transaction
            // step like the payments above.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_insert_vip_deposit_money", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class VipCostDefaultDI : AbsVipCostDI
    {
        public override AbsHelper GetDBHelper()
        {
            // CreateDefaultDBHelper is called on every GetDBHelper call; this class holds no
            // state.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class VipCostXWZXDI : AbsVipCostDI
    {
        /// <summary>
        /// GetDBHelper reads CustId on every call, so changing it after construction changes the
        /// database used by later calls.
        /// </summary>
        public string CustId { get; set; }
        public VipCostXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId on each call, not cached, then
            // wrapped in this edition's helper.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
