/*
 * Fills the database name list with only the base list's entries whose names start with
 * "kmshopSetting", ignoring case; nothing is added when the base list is null.
 */
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.UI.Control.ErpStartUp
{
    public class WXCSPTDBConfig : AbsDBConfig
    {
        protected override void GetDataBaseNameList()
        {
            var list = GetDataBaseNameListBase();

            if (list != null)
            {
                list.ForEach(n =>
                {
                    // Both sides are upper-cased, so "KmShopSetting01" matches while "master" does
                    // not.
                    if (n.Name.ToUpper().StartsWith("kmshopSetting".ToUpper()))
                    {
                        DataBaseSetViewModel.DataBaseNameList.Add(n.Name);
                    }
                });
            }
        }
    }
}
