/*
 * Wraps a DATA_1 list of YsShopItemModel entries, each holding a branch number and branch name as
 * strings.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class YsShopAllModel
    {
        public List<YsShopItemModel> DATA_1 { get; set; }
    }

    public class YsShopItemModel
    {
        public string BranchNo { get; set; }

        public string BranchName { get; set; }
    }
}
