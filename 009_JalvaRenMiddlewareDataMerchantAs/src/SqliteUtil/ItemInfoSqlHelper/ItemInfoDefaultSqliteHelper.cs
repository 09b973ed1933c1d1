namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.ItemInfoSqlHelper
{
    /// <summary>
    /// 默认的转化器，[商品信息表ma_item_info]的转化器
    /// </summary>
    public class ItemInfoDefaultSqliteHelper : AbsItemInfoSqliteHelper
    {
    }

}
