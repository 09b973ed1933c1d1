/*
 * Performs the same two renames as SupInfoDefaultSqlHelper: PyStr becomes py_str and order_man
 * becomes OrderMan.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.SupInfoSqlHelper
{
    /// <summary>
    /// 供应商智源版的转化器
    /// </summary>
    public class SupInfoZYSqlHelper : AbsSupInfoSqlHelper
    {
        public override string AdapterCloumn(string FieldAll)
        {
            //供应商的自身OrderMan列为order_man，py_str列为PyStr
            return FieldAll.Replace("PyStr", "py_str").Replace("order_man", "OrderMan");
        }
    }
}
