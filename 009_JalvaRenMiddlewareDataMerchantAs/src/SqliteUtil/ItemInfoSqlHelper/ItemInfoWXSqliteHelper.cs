/*
 * Adds a PsSpec column to each item-info insert and pairs it with a quoted empty value, keeping
 * both lists the same length.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.ItemInfoSqlHelper
{
    /// <summary>
    /// 微信版的[商品信息表ma_item_info]的转化器
    /// </summary>
    public class ItemInfoWXSqliteHelper : AbsItemInfoSqliteHelper
    {
        public override string AdapterCloumn(string FieldAll)
        {
            //Pda的ItemInfo多了1个字段PsSpec
            FieldAll += ",PsSpec";
            return FieldAll;
        }

        public override string AdapterValue(string ValueAll)
        {
            return ValueAll + ",''";
        }
    }

}
