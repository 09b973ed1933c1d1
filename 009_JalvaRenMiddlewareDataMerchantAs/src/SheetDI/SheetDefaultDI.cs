/*
 * Supplies the default database helper to the DsSheetList and SheetDelete methods inherited from
 * AbsSheetDI.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SheetDI
{
    /// <summary>
    /// 单据的默认的实现，其实也可以说是原始数据集的实现
    /// </summary>
    public class SheetDefaultDI : AbsSheetDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
