/*
 * Chooses the item-info column and value adapter from the configured product code. Codes 18, 4,
 * 19, 21 and 29 get ItemInfoWXSqliteHelper; any other code gets ItemInfoDefaultSqliteHelper, which
 * keeps the unchanged pass-through below.
 */
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.ItemInfoSqlHelper
{
    public class AbsItemInfoSqliteHelper
    {
        public static AbsItemInfoSqliteHelper Create()
        {
            AbsItemInfoSqliteHelper sqliteSqlHelper = null;
            // The code is compared as a string, so "04" would not match "4".
            string productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            //18):微订餐
            //4):小掌柜/美桶
            //19):微电单
            //21):餐道
            //29)新E网上商城
            switch (productCode)
            {

            case "18":
            case "4":
            case "19":
            case "21":
            case "29":
                sqliteSqlHelper = new ItemInfoWXSqliteHelper();
                break;
            default:
                sqliteSqlHelper = new ItemInfoDefaultSqliteHelper();
                break;
            }
            return sqliteSqlHelper;
        }

        /// <summary>
        /// Default pass-through; overrides must keep the column count equal to the value count from
        /// AdapterValue.
        /// </summary>
        public virtual string AdapterCloumn(string FieldAll)
        {
            return FieldAll;
        }

        public virtual string AdapterValue(string ValueAll)
        {
            return ValueAll;
        }
    }
}
