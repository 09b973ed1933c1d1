using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Delivery class prices. QueryCount defaults to 0 when omitted.
    /// </summary>
    public class MaPrGetItemdeliveryclasspriceListReq : BaseReq
    {
        public string RowVersion { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 客户类型Id
        /// </summary>
        public string ClassId { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string SysClass { get; set; }
        /// <summary>
        /// 查询条数
        /// </summary>
        public int QueryCount { get; set; }
        /// <summary>
        /// 门店类型
        /// </summary>
        public string DClassId { get; set; }
    }
}
