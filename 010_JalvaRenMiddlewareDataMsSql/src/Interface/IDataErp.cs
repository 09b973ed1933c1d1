/*
 * Declares one call that turns a ScanEntryModel and a dbConfig string into a DataSet.
 */
using JalvaRen.Middleware.Model.Data.Erp;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataErp
    {
        DataSet DataCall(ScanEntryModel paramModel, string dbConfig);
    }
}
