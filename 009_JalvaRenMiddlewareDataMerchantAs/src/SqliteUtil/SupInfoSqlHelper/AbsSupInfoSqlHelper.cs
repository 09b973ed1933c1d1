/*
 * Picks the supplier column adapter from the configured product code: "5" or "24" gets
 * SupInfoZYSqlHelper, and any other code gets SupInfoDefaultSqlHelper.
 */
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.SupInfoSqlHelper
{
    public class AbsSupInfoSqlHelper
    {
        public static AbsSupInfoSqlHelper Create()
        {
            AbsSupInfoSqlHelper sqliteSqlHelper;
            string productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            //智源版
            if (productCode == "5" || productCode == "24")
            {
                sqliteSqlHelper = new SupInfoZYSqlHelper();
            }
            else
            {
                sqliteSqlHelper = new SupInfoDefaultSqlHelper();
            }
            return sqliteSqlHelper;
        }

        /// <summary>
        /// 重置字段
        /// </summary>
        public virtual string AdapterCloumn(string FieldAll)
        {
            // Base pass-through; both shown subclasses override it.
            return FieldAll;
        }
    }
}
