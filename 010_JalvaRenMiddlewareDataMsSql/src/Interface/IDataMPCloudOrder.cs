/*
 * Declares one call that takes an MPCloudOrderModel and a dbConfig string and returns a DataSet.
 */
using JalvaRen.Middleware.Model.Data.Boss;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataMPCloudOrder
    {
        DataSet DataCall(MPCloudOrderModel paramModel, string dbConfig);
    }
}
