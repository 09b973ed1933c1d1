using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipInfo
{
    /// <summary>
    /// VipInfoRemoteBI
    /// </summary>
    public class VipInfoRemoteBI : VipInfoBI
    {
        /// <summary>
        /// Separate backing field from the one in VipInfoLocalBI; each class keeps its own lazily
        /// built instance, and Instance on each returns only its own type.
        /// </summary>
        private static VipInfoRemoteBI instanse = null;
        /// <summary>
        /// Instance
        /// </summary>
        public static VipInfoRemoteBI Instance
        {
            get
            {
                // Same unlocked lazy check as in VipInfoLocalBI; concurrent first reads may create
                // more than one object.
                if (instanse == null)
                {
                    instanse = new VipInfoRemoteBI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// Virtual so that VipInfoLocalBI can replace the value with "Local".
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";


        /// <summary>
        /// 会员激活/注册
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> InsertVipInfo(InsertVipInfoReq req)
        {
            return base.InsertVipInfo(req);
        }
        /// <summary>
        /// 获取会员详情
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipDetail(GetVipDetailReq req)
        {
            return base.GetVipDetail(req);
        }
        /// <summary>
        /// 获取会员类型列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipType(GetVipTypeReq req)
        {
            return base.GetVipType(req);
        }
        /// <summary>
        /// 获取会员分页列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetVipList(GetVipListReq req)
        {
            return base.GetVipList(req);
        }
        /// <summary>
        /// 获取积分兑换品分页列表
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterList(GetCounterListReq req)
        {
            return base.GetCounterList(req);
        }

        /// <summary>
        /// 获取兑换品详情
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterDetail(GetCounterDetailReq req)
        {
            return base.GetCounterDetail(req);
        }

        /// <summary>
        /// 现金券消费
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> InsertCounterInfo(InsertCounterInfoReq req)
        {
            return base.InsertCounterInfo(req);
        }

        /// <summary>
        /// 积分兑换品兑换积分
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterItemList(GetCounterItemListReq req)
        {
            return base.GetCounterItemList(req);
        }
        /// <summary>
        /// 现金券赠送
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public new ReturnModel<object> GetCounterGrant(GetCounterGrantReq req)
        {
            return base.GetCounterGrant(req);
        }
    }
}
