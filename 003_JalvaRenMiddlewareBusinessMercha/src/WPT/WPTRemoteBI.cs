/*
 * Remote-side singleton over WPTBI. Instance builds one object on first access, and
 * UpdateWPTOrderStatus forwards to WPTBI unchanged. LogSource defaults to "Remote" and is virtual,
 * so WPTLocalBI can replace it.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.WPT
{
    /// <summary>
    /// 后台管理用
    /// 微服务but 接口
    /// </summary>
    public class WPTRemoteBI: WPTBI
    {
        static WPTRemoteBI instanse = null;

        public static WPTRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                    instanse = new WPTRemoteBI();
                return instanse;
            }
        }

        public new ReturnModel<object> UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            return base.UpdateWPTOrderStatus(req);
        }

        public virtual string LogSource { get; set; } = "Remote";
    }
}
