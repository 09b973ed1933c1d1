/*
 * Customer price query for one item and unit, filtered by customer and branch and limited by
 * `QueryCount`.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCustpriceListReq : BaseReq
    {
        /// <summary>
        /// Row version sent as a string alongside the item, unit and customer filters.
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 查询条数
        /// </summary>
        public int QueryCount { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// `BranchNo` scopes the price lookup; `QueryCount` above is an int, so it is 0 when
        /// omitted.
        /// </summary>
        public string BranchNo { get; set; }
    }
}
