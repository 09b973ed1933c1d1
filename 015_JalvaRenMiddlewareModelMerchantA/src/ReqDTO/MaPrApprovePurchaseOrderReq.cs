using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Purchase order approval. Besides the sheet and operator it carries display fields; the
    /// amounts are strings.
    /// </summary>
    public class MaPrApprovePurchaseOrderReq : BaseReq
    {
        /// <summary>
        /// 操作员号码
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 3101** er******---sheet_no(必须要传) 
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 供应商号
        /// </summary>
        public string SupNo { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalAmt { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string RowQty { get; set; }
    }
}
