using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Imp;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.InsertUpdate
{
    /// <summary>
    /// 拉取云端机构数据操作抽象类
    /// </summary>
    public abstract class AbsDBUpdate
    {
        /// <summary>
        /// 产品code
        /// </summary>
        public virtual string ProductCode { get; set; }

        /// <summary>
        /// 拉取云端机构数据
        /// </summary>
        /// <param name="CustId">客户id</param>
        /// <returns></returns>
        public abstract string InsertUpdateCustNo(int CustId, string dbConfig = null);

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        public static AbsDBUpdate Create(string productCode)
        {
            AbsDBUpdate iAbsDbUpdate = null;

            // Only the first config item whose ProductCode matches is used; with no match the URL
            // is null and selection falls through to the product-code checks.
            string insertUpdateCustNoUrl = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == productCode).FirstOrDefault()?.InsertUpdateCustNoUrl;

            // A configured URL takes precedence over the "15" check, so product "15" with a URL
            // gets DBUpdateWXImp, not DBUpdateMELROVANImp.
            if (!string.IsNullOrWhiteSpace(insertUpdateCustNoUrl))
            {
                //如果配置了url，则走微信的连接云端
                iAbsDbUpdate = new DBUpdateWXImp();
                iAbsDbUpdate.ProductCode = productCode;
            }
            else if (productCode == "15")
            {
                // ProductCode is not assigned here because DBUpdateMELROVANImp initialises it to "15"
                // itself.
                iAbsDbUpdate = new DBUpdateMELROVANImp();
            }
            else
            {
                iAbsDbUpdate = new DBUpdateDefaultImp();
                // Every branch assigns an instance, so Create never returns null.
                iAbsDbUpdate.ProductCode = productCode;
            }
            return iAbsDbUpdate;
        }
    }
}
