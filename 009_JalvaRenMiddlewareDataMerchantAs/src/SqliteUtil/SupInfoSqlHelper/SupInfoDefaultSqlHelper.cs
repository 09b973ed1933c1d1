/*
 * Renames PyStr to py_str and order_man to OrderMan, e.g. "Id,PyStr,order_man" becomes
 * "Id,py_str,OrderMan".
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.SupInfoSqlHelper
{
    /// <summary>
    /// 供应商默认的转化器
    /// </summary>
    public class SupInfoDefaultSqlHelper : AbsSupInfoSqlHelper
    {
        public override string AdapterCloumn(string FieldAll)
        {
            //供应商的自身OrderMan列为order_man，py_str列为PyStr
            return FieldAll.Replace("PyStr", "py_str").Replace("order_man", "OrderMan");
        }
    }

}
