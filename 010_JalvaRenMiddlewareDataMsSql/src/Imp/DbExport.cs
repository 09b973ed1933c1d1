/*
 * Streams the rows of a stored procedure into a UTF-8 text file, writing a header line and then
 * one line per row. Subclasses supply the database connection and the text for the header and for
 * each row. Export opens the file and gets a reader from ExecuteDataReader, then writes
 * GenerateHeader once and GenerateRow for every row that Read returns.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MsSql.Interface;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    public abstract class DbExport : IDbExport
    {
        protected abstract DbConnection CreateDbConnection(string dbConfig = null);
        protected abstract string GenerateHeader(IDataReader reader);
        protected abstract string GenerateRow(IDataReader reader);
        public void Export(string fileName, string sql, string dbConfig = null, params DbParameter[] parameters)
        {
            FileHelper.CheckOrCreateDirectory(fileName);
            string path = Path.GetDirectoryName(fileName);

            // Makes sure the target folder exists, since FileMode.Create overwrites an existing
            // file but fails when its folder is missing.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    // sql is run as a stored procedure name, not as query text, and disposing the
                    // reader also closes its connection.
                    using (IDataReader reader = this.ExecuteDataReader(sql, CommandType.StoredProcedure, dbConfig, parameters))
                    {
                        sw.WriteLine(this.GenerateHeader(reader));
                        while (reader.Read())
                        {
                            sw.WriteLine(this.GenerateRow(reader));
                        }
                    }
                }
            }
        }

        private IDataReader ExecuteDataReader(string sql, CommandType commandType, string dbConfig = null, params DbParameter[] parameters)
        {
            DbConnection connection = this.CreateDbConnection(dbConfig);
            try
            {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = commandType;
                cmd.CommandText = sql;
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                connection.Open();
                // CloseConnection ties the connection to the returned reader, so the caller closes
                // both by disposing the reader; if opening or executing throws, the catch disposes
                // the connection instead.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }
}
