/*
 * Declares the write side of database access: running SQL text or stored procedures with an
 * optional timeout and DbPars parameters, each returning an int. It also declares exporting a
 * query to a CSV file.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace JalvaRen.Middleware.Common.Component.Data.Interface
{
    /// <summary>
    /// 增删改操作
    /// </summary>
    public interface IDbDmlOpr
    {
        int ExecuteSqlCmd(string sqlCmd);

        int ExecuteSqlCmd(string sqlCmd, int timeout);

        int ExecuteSqlCmd(string sqlCmd, DbPars[] dbPars);

        int ExecuteSqlStore(string sqlStore);

        int ExecuteSqlStore(string sqlStore, int timeout);

        int ExecuteSqlStore(string sqlStore, DbPars[] dbPars);

        int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars);

        /// <summary>
        /// The ref overloads hand procedure output values back to the caller, either as an object
        /// array or, in the generic forms, as a class T.
        /// </summary>
        int ExecuteSqlStore(string sqlStore, DbPars[] dbPars, ref object[] outputResVal);

        int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal);

        int ExecuteSqlStore<T>(string sqlStore, DbPars[] dbPars, ref T outputResVal) where T : class;

        int ExecuteSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref T outputResVal) where T : class;

        bool WriteCSVFlie(string sqlCmd, int timeout, string FileName, out int maxRows, out string lastRowData);
    }
}
