/*
 * Reads two system settings through one shared instance and keeps them for later calls. The first
 * is the fresh PLU number from syst_system; the second is a flag whose source key depends on the
 * configured product code.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.SalePromotion;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion
{
    /// <summary>
    /// 读取表「syst_system」中的设置值
    /// </summary>
    public class SysSettingCacheHelper
    {
        #region 属性
        static SysSettingCacheHelper instanse;
        string pos_plu_freshno;
        string _FreshNoPrintQtyAndPrice=null;

        public static SysSettingCacheHelper Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new SysSettingCacheHelper();
                }
                return instanse;
            }
        }

        public string PosPluFreshno
        {
            get
            {
                // If GetSystSystem returns null, the field stays null and the read is repeated on
                // the next call.
                if (pos_plu_freshno == null)
                {
                    pos_plu_freshno = new SystSystem().GetSystSystem("pos_plu_freshno");
                }
                return pos_plu_freshno;
            }
        }

        public string FreshNoPrintQtyAndPrice
        {
            get
            {
                if (_FreshNoPrintQtyAndPrice == null)
                {
                    // Product codes 2 and 27 read sx_printsale, 5 and 24 read pos_prn_itemsx, and
                    // 18 reads Fresh_NotPrintPriceAndNum through GetSysSetting; other codes read
                    // nothing.
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27")
                        _FreshNoPrintQtyAndPrice = new SystSystem().GetSystSystem("sx_printsale");
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
                        _FreshNoPrintQtyAndPrice = new SystSystem().GetSystSystem("pos_prn_itemsx");
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                        _FreshNoPrintQtyAndPrice = new SystSystem().GetSysSetting("Fresh_NotPrintPriceAndNum");
                    // Any value other than 1, including a missing one, becomes 0, so after the
                    // first call the field is never null and stays cached.
                    if (_FreshNoPrintQtyAndPrice != "1")
                    {
                        _FreshNoPrintQtyAndPrice = "0";
                    }
                }
                return _FreshNoPrintQtyAndPrice;
            }
        }
        #endregion
    }
}
