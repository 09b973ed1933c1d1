/*
 * Remote-connection variant of BranchAreaBI. Each method hides the base one with `new` and
 * forwards the request unchanged, with no token check. It sits between BranchAreaBI and
 * BranchAreaLocalBI and has its own lazily created singleton.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BranchArea
{
    public class BranchAreaRemoteBI : BranchAreaBI
    {
        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static BranchAreaRemoteBI instanse;

        public static BranchAreaRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BranchAreaRemoteBI();
                }
                return instanse;
            }
        }

        #region 公共方法

        /// <summary>
        /// 门店区域保存
        /// </summary>
        public new ReturnModel<BranchInfoAreaDTO> InsertBranchArea(BranchInfoAreaReq req)
        {
             return base.InsertBranchArea(req);
        }

        /// <summary>
        /// 门店区域列表
        /// </summary>
        public new ReturnModel<object> GetBranchAreaList(BranchInfoAreaReq req)
        {

            return base.GetBranchAreaList(req);
        }

        /// <summary>
        /// 门店区域详情
        /// </summary>
        public new ReturnModel<object> GetBranchAreaDetail(BranchInfoAreaReq req)
        {
           
            return base.GetBranchAreaDetail(req);
        }

        #endregion

        /// <summary>
        /// Virtual so BranchAreaLocalBI can replace the "Remote" default.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";
    }
}
