/*
 * Two item-supplier queries. The first filters by branch, item, supplier, barcode and `Flag` and
 * adds `RowersionPrice`. The second class keeps every filter except `Flag` and `RowersionPrice`.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemSupListReq : BaseReq
    {
        public string RowVersion { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public string SupId { get; set; }

        /// <summary>
        /// 判断Flag
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// `Barcode` is one more filter alongside the item and supplier ids.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Int limit on rows returned; 0 when the caller omits it.
        /// </summary>
        public int QueryCount { get; set; }

        /// <summary>
        /// A second version string kept separately from `RowVersion`.
        /// </summary>
        public string RowersionPrice { get; set; }
    }

    /// <summary>
    /// Reduced form of `MaPrGetItemSupListReq`, without `Flag` and `RowersionPrice`.
    /// </summary>
    public class GetItemSupListNewReq : BaseReq
    {
        public string RowVersion { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public string SupId { get; set; }

        public string Barcode { get; set; }

        public int QueryCount { get; set; }
    }






}
