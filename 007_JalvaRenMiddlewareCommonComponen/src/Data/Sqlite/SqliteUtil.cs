/*
 * Creates SQLite database files and runs one SQL statement against them, usually to create a
 * table. Each failure is written to the Pda log and then passed on to the caller. For a fresh
 * database, NewDbFile runs first: it creates any missing folders and replaces an existing file.
 * NewTable then opens a connection on that path and executes the given SQL once.
 */
using System;
using System.Data.SQLite;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.Data.Sqlite
{
    public class SqliteUtil
    {
        /// <summary>
        /// 新建数据库文件
        /// </summary>
        /// <param name="dbPath">
        /// 数据库文件绝对路径
        /// 例：D:\aaa\bbb\mydb.db 文件的扩展名随便取，我习惯.db打头
        /// </param>
        public static bool NewDbFile(string dbPath)
        {
            try
            {
                // For D:\aaa\bbb\mydb.db the folder is D:\aaa\bbb; missing folders are created
                // first so that CreateFile does not fail.
                string folder = Path.GetDirectoryName(dbPath);
                if (Directory.Exists(folder) == false)
                {
                    Directory.CreateDirectory(folder);
                }
                // An existing file is deleted with all its tables and data, so a successful call
                // always leaves an empty database file.
                if (File.Exists(dbPath))
                {
                    File.Delete(dbPath);
                }
                SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "新建数据库文件", "新建数据库文件" + dbPath + "失败：" + ex.Message+ex.StackTrace);
                // The new exception carries only the message; the stack trace survives only in the
                // log entry written above.
                throw new Exception("新建数据库文件" + dbPath + "失败：" + ex.Message);
            }
        }
        /// <summary>
        /// 新建表,只支持创建一个表
        /// </summary>
        /// <param name="dbPath">数据库文件绝对路径</param>
        /// <param name="sqlText">新建数据库创建表格的sql语句</param>
        public static void NewTable(string dbPath, string sqlText)
        {
            try
            {
                // The connection string names only the data source, so the path must be the same
                // one that NewDbFile was given.
                using (SQLiteConnection sqlite = new SQLiteConnection("data source=" + dbPath))
                {
                
                        if (sqlite.State != System.Data.ConnectionState.Open)
                        {
                            sqlite.Open();
                        }
                        using (SQLiteCommand cmd = new SQLiteCommand())
                        {
                            cmd.Connection = sqlite;
                            // The whole text runs as a single non-query command, and the number of
                            // affected rows is ignored.
                            cmd.CommandText = sqlText;
                            cmd.ExecuteNonQuery();
                        }
                        sqlite.Close();
                }
            }
            catch (Exception ex)
            {
                // The entry is written to the Pda log before the exception is rethrown to the
                // caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "新建数据库表", "新建表" + dbPath + "失败：" + ex.Message + ex.StackTrace);
                throw ex;
            }
        }
    }
}
