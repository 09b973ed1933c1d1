/*
 * Declares two DataSet calls that take a CallOfflineScreenDTO and dbConfig, plus
 * RetailDataSummary, which takes no arguments at all.
 */
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataVisualization
    {
        DataSet FoodDataCall(CallOfflineScreenDTO req, string dbConfig);
        DataSet RetailDataCall(CallOfflineScreenDTO req, string dbConfig);
        DataSet RetailDataSummary();
    }
}
