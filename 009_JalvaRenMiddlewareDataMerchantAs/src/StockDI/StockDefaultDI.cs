/*
 * Gives AbsStockDI the default database helper; no CustId is held or used here.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.StockDI
{
    /// <summary>
    /// StockDefault的默认实现，因为不需要区分不同的配置，所以不管CustId
    /// </summary>
    public class StockDefaultDI : AbsStockDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
