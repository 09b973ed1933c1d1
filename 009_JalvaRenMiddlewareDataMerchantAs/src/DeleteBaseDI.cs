using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.DeleteTableDI;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant
{
    /// <summary>
    /// 会员宝删除单据
    /// 1. 此类尽量之继承不要重写
    /// 2. 商户助手使用的XWZX ，MELROVANConnHelper 继承后重写mssql
    /// 3. 具体使用见DeleteTableDI.AbsDeleteHelper
    /// </summary>
    public class DeleteBaseDI
    {
        /// <summary>
        /// Subclasses return the connection helper for their edition. The base returns null, so the
        /// methods below must be called on a subclass that overrides this.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        /// <summary>
        /// 使用Delete删除单据应该是全部删除 
        /// 考虑性能 加入扩展 DeleteByColumn 按需删除
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <param name="TableName"></param>
        public void Delete1(string SheetNo, string TableName)
        {
            // Deletes the document in every table the delete helper links to TableName. For a
            // header-only delete, use DeleteByColumn instead.
            AbsDeleteHelper.CreateDeleteHelper1(GetDBHelper()).Delete(SheetNo, TableName);
        }
        /// <param name="SheetNo"></param>
        /// <param name="column"> 主表键值 或者从表字段 例如是 主表的单号 或者是 从表的流水号 
        ///1.注意此单据如果是单头单身 的 单头更改leading为是 进行单头删除传入的column 为单头 (一般单据单头对应从表单据对应）
        ///2. 单据使用 Delete 会将其他表也删除可能影响数据 使用例如(如果是spprice 的head 则使用column name='spprice' 更改leading 为true)
        /// </param>
        /// <param name="TableName"></param>
        public void DeleteByColumn(string SheetNo, string column, string TableName)
        {
            // Deletes only where the given column matches, so the related tables that Delete1
            // would also clear are left untouched.
            AbsDeleteHelper.CreateDeleteHelper1(GetDBHelper()).DeleteByColumn(SheetNo, column, TableName);
        }
        /// <summary>
        /// Returns the delete statement and its parameters without running them, so the caller can
        /// run them inside its own transaction.
        /// </summary>
        public TransResp1 GetDeleteParms1(string SheetNo, string TableName)
        {
            return AbsDeleteHelper.CreateDeleteHelper1(GetDBHelper()).GetDeleteObj(SheetNo, TableName);
        }
        /// <summary>
        /// Works like Delete1, but uses the second delete helper variant, which is built by
        /// CreateDeleteHelper2.
        /// </summary>
        public void Delete2(string SheetNo, string TableName)
        {
            AbsDeleteHelper.CreateDeleteHelper2(GetDBHelper()).Delete(SheetNo, TableName);
        }
        public TransResp1 GetDeleteParms(string SheetNo, string TableName)
        {
            return AbsDeleteHelper.CreateDeleteHelper2(GetDBHelper()).GetDeleteObj(SheetNo, TableName);
        }

        /// <summary>
        /// Inserts one row into table. Each column is sent as a VarChar(500) parameter named
        /// "@" + column, whose value is the property of req that has the column's name.
        /// </summary>
        protected ReturnModel<string> InsertRow(string table, object req, params string[] columns)
        {
            var type = req.GetType();
            string sql = @"INSERT INTO [" + table + "] ([" + string.Join("],[", columns) + @"])
                         VALUES (@" + string.Join(",@", columns) + ")";
            DbPars[] pars = new DbPars[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                pars[i] = new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@" + columns[i], Value = type.GetProperty(columns[i]).GetValue(req) };
            }
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
        }




    }
}
