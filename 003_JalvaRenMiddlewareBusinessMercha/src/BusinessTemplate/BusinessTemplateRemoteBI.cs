/*
 * Remote-connection layer over BusinessTemplateBI. Template and branch-template lists forward
 * unchanged with no token check. The item-template list first replaces a zero QueryCount with this
 * object's QueryCount, which defaults to the "CloudApiQueryCount" setting.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BusinessTemplate
{
    public class BusinessTemplateRemoteBI : BusinessTemplateBI
    {
        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static BusinessTemplateRemoteBI instanse;

        public static BusinessTemplateRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BusinessTemplateRemoteBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        public new ReturnModel<object> GetTemplateList(BusinessTemplateReq req)
        {
            return base.GetTemplateList(req);
        }

        /// <summary>
        /// 获取门店模板列表 
        /// </summary>
        public new ReturnModel<object> GetBranchTemplateList(BusinessTemplateReq req)
        {
           
            return base.GetBranchTemplateList(req);
        }

        /// <summary>
        /// 获取商品模板列表 根据门店传各自实现
        /// </summary>
        public new ReturnModel<object> GetItemTemplateList(BusinessTemplateReq req)
        {
            // QueryCount is virtual, so on a BusinessTemplateLocalBI this reads that class's
            // 15000-based value, while a remote instance uses the 5000-based one.
            if (req.QueryCount == 0)
            {
                req.QueryCount = QueryCount;
            }
            return base.GetItemTemplateList(req);
        }

        /// <summary>
        /// Virtual so BusinessTemplateLocalBI can replace the "Remote" default.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";
        /// <summary>
        /// With no "CloudApiQueryCount" setting, the ?? supplies "5000", so the limit becomes 5000;
        /// it is read once when the instance is constructed.
        /// </summary>
        public virtual int QueryCount { get; set; } = JalvaRen.Middleware.Common.Component.Common.Imp.StringFormatImp.StrToInt(System.Configuration.ConfigurationManager.AppSettings["CloudApiQueryCount"] ?? "5000", 5000);
    }
}
