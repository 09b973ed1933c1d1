/*
 * Applies at most one full-amount reduction to a whole promotion response. Two candidate rules are
 * queried: one against the order total, and one against the sum of Amt over goods whose SpecFlag
 * is empty. Each candidate with a positive deduction is keyed by voucher number, and the largest
 * wins, reducing TotalAmt and marking the response. Errors are logged with their stack trace and
 * rethrown.
 */
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.SingleFullPriceReduction
{
    public class SingleFullPriceReductionPromotion : AbsPromotion
    {
        /// <summary>
        /// Created on first access to Instance and reused afterwards.
        /// </summary>
        static SingleFullPriceReductionPromotion instanse = null;
        public static SingleFullPriceReductionPromotion Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new SingleFullPriceReductionPromotion();
                }

                return instanse;
            }
        }

        public void GetPrice(PromotionResp req, string BranchNo)
        {
            try
            {
                PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
                Dictionary<string, decimal> Result = new Dictionary<string, decimal>();
               
                decimal TotalMoney = req.TotalAmt;
                // A total of zero or below skips the first rule.
                if (TotalMoney > 0)
                {
                    var mjInfo = posTSpecPriceNewDataImpl.GetMJSpeacil(TotalMoney, BranchNo);
                    if (mjInfo != null && mjInfo.Deduct_amt > 0)
                    {
                        Result.Add(mjInfo.voucher_no, mjInfo.Deduct_amt);
                    }
                }

                var notcontainMJItems = req.ItemList;
                decimal? notcontainMJMoney = 0;
                // Sums Amt across all items for goods with a null or whitespace SpecFlag. Example:
                // goods of 30 without a flag and 20 with one add 30.
                foreach (var item in notcontainMJItems)
                {
                    var val = notcontainMJMoney;
                    var val2 = item.GoodList.Where(r => string.IsNullOrWhiteSpace(r.SpecFlag)).Sum(s => s.Amt);
                    notcontainMJMoney = val + val2;
                }

                //满减
                if (notcontainMJMoney.HasValue && notcontainMJMoney > 0)
                {
                    var mjInfo = posTSpecPriceNewDataImpl.GetMJNoSpeacil(notcontainMJMoney.Value, BranchNo);
                    if (mjInfo != null && mjInfo.Deduct_amt > 0)
                    {

                        // If both rules return the same voucher_no, Add throws ArgumentException,
                        // which the catch below logs and rethrows.
                        Result.Add(mjInfo.voucher_no, mjInfo.Deduct_amt);

                    }
                }

                if (Result.Count > 0)
                {
                    // Picks an entry holding the maximum deduction. Example: 10 from the total
                    // rule and 15 from the non-special rule select 15.
                    var _1MJInfo = Result.First(r => r.Value == (Result.Max(s => s.Value)));
                    req.MJVoucherNo = _1MJInfo.Key;
                    req.IsMJ = true;
                    req.MJDeductAmt = _1MJInfo.Value;

                    // The deduction comes off the full total even when it came from the
                    // non-special sum: a total of 200 with a deduction of 15 gives 185.
                    req.TotalAmt = req.TotalAmt - req.MJDeductAmt;
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before the exception is rethrown to the
                // caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SingleFullPriceReductionPromotion GetPrice:", "GetPrice,  result:" + ex.Message + "," + ex.StackTrace);

                throw ex;
            }
        }
    }
}
