/*
 * Local-side singleton over WPTRemoteBI. Its Instance is built on first access and hides the base
 * Instance. Status updates pass straight through to WPTBI, and LogSource is overridden to "Local".
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.WPT
{
    /// <summary>
    /// 广告机助手用
    /// 接口
    /// </summary>
    public class WPTLocalBI: WPTRemoteBI
    {
        static WPTLocalBI instanse = null;

        public static new WPTLocalBI Instance
        {
            get
            {
                if (instanse == null)
                    instanse = new WPTLocalBI();
                return instanse;
            }
        }

        public new ReturnModel<object> UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            return base.UpdateWPTOrderStatus(req);
        }

        public override string LogSource { get; set; } = "Local";

    }
}
