/*
 * Chooses, from the product code, how a member payment detail is fetched, and holds the request
 * and database helper the chosen strategy reads. Create returns VipPayWXHelper for codes 18, 4,
 * 19, 21, 29 and 15, and VipPayDefaultHelper for every other code. It fills ReqObj and dbHelper
 * before returning.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper
{
    /// <summary>
    /// 会员支付-排除无需查主库的产品
    /// </summary>
    public class AbsVipPayHelper
    {
        public AbsHelper dbHelper { set; get; }
        public MaPrGetVipPayDetailReq ReqObj { set; get; }
        public static AbsVipPayHelper Create(MaPrGetVipPayDetailReq req, AbsHelper dbHelper)
        {
            AbsVipPayHelper result = null;
            var productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            if (productCode == "18" || productCode == "4" || productCode == "19" || productCode == "21" || productCode == "29" || productCode == "15")
            {
                result = new VipPayWXHelper();
            }
            else
            {
                result = new VipPayDefaultHelper();
            }
            result.ReqObj = req;
            result.dbHelper = dbHelper;
            return result;
        }

        /// <summary>
        /// The base returns null, so real results come only from the subclasses that Create builds.
        /// </summary>
        public virtual ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            return null;
        }
    }
}
