/*
 * Declares one export call that takes a file name, a sql string, an optional dbConfig and any
 * number of DbParameter values.
 */
using System.Data.Common;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDbExport
    {
        /// <summary>
        /// Because the optional dbConfig comes before the params array, passing DbParameter values
        /// positionally requires supplying dbConfig first; with none given, parameters is an empty
        /// array.
        /// </summary>
        void Export(string fileName, string sql, string dbConfig = null,params DbParameter[] parameters);
    }
}
