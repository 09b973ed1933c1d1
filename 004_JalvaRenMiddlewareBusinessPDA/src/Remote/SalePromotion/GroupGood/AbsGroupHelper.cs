/*
 * Base for the group helpers; its one method overwrites a response's TotalAmt with the sum of Amt
 * across its GoodList.
 */
using System.Linq;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood
{
    public class AbsGroupHelper
    {
        public void CalculateTheTotalAmountOfTheAllListOfItemsInTheResultSet(SingleProductResp result)
        {
            result.TotalAmt = result.GoodList.Select(r => r.Amt).Sum();
        }
    }
}
