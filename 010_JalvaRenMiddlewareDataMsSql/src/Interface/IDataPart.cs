/*
 * Declares calls for DataPartModel records, part database names and cust_no entries, and only some
 * of them take dbConfig. When InsertUpdateCustNoPart is called through this interface without
 * dbConfig, it receives null.
 */
using JalvaRen.Middleware.Model.Data.Boss;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataPart
    {
        List<DataPartModel> GetDataPartList();

        void SetDataPartRecord(int flowId, string custId);

        string QueryPartDbName(string dbConfig);

        void InsertPartDbName(string dbConfig, int flowId, string custName);

        /// <summary>
        /// mssql数据部分发布cust_no
        /// </summary>
        string InsertUpdateCustNoPart(int CustId, string ProductCode, string dbConfig = null);
    }
}
