using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Delivery prices between a supplier branch and a customer branch.
    /// </summary>
    public class MaPrGetItemdeliverypriceListReq : BaseReq
    {
        public string RowVersion { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 供应商门店编号 
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// 客户门店编号 
        /// </summary>
        public string DBranchId { get; set; }

        /// <summary>
        /// 查询条数
        /// </summary>
        public int QueryCount { get; set; }
    }
}
