/*
 * Picks an order-status updater from the configured product code and declares the operations the
 * variants override. Create maps codes 18, 4, 19, 21 and 29 to WPTWXDI, and codes 27, 2, 9, 24 and
 * 5 to WPTDefaultDI. Any other code falls to WPTXWZXDI, built with the customer id. The base
 * methods are placeholders: GetDBHelper returns null, UpdateWPTOrderStatus does nothing and
 * CheckWPTOrderExist returns true.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.WPTDI
{
    /// <summary>
    /// 万品通 更新订单
    /// 1. MasterDefault是mssql  会员宝公用 meltadex 数据库 默认连接 
    /// 2. WX 微讯 公用meltadex数据库 连接字符串与1相同 
    /// 3. MELROVAN 信网维讯版 连接的是远程meltadex数据库  通过从data数据(本地data数据库) 的db设置中查询需要的数据库连接
    /// 4.最终生成AbsWPTDI ，逻辑基本相同 只有在获取连接字符串时进行差异化
    /// </summary>
    public class AbsWPTDI
    {

        public static AbsWPTDI Create(string CustId)
        {
            AbsWPTDI dI = null;

            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                //讲万品通 更新订单应用在了商户助手支持的所有类型中  19 为xwzx使用微讯模式
              
                case "18":
                case "4":
                case "19"://会员宝
                case "21"://巡店系统核销
                case "29":
                    dI = new WPTWXDI();
                    break;
                //商户助手
                case "27":
                case "2":
                case "9":
                case "24":
                case "5":
                    dI = new WPTDefaultDI();
                    break;
                default:
                    // CustId is used only by this branch; the other two variants ignore it.
                    dI = new WPTXWZXDI(CustId);
                    break;
            }
            return dI;
        }

        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }
        public virtual void UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {

        }

        public virtual bool CheckWPTOrderExist(UpdateWPTOrderStatusReq req)
        {
            return true;
        }
    }
}
