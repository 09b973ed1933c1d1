using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购申请表(门店修改)
    /// </summary>
    public class UpdateFreashPrBillBranchDetailReq : BaseReq
    {
        /// <summary>
        /// 商品明细
        /// </summary>
        public List<UpdateFreashPrBillBranchDetailReq1> DetailList { get; set; }
    }
    /// <summary>
    /// One store's allocation of an item in a purchase request. DistributeQty, the planned
    /// quantity, is a string, while DeliverQty, the actual quantity, is a decimal. PsPrice is the
    /// price the store is charged.
    /// </summary>
    public class UpdateFreashPrBillBranchDetailReq1
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商品号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 计划数量
        /// </summary>
        public string DistributeQty { get; set; }

        /// <summary>
        /// 实际数量
        /// </summary>
        public decimal DeliverQty { get; set; }

        /// <summary>
        /// 行数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowId { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }

        /// <summary>
        /// 大件数
        /// </summary>
        public decimal Pcs { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string billstatus { get; set; }

        /// <summary>
        /// 门店要货价
        /// </summary>
        public string PsPrice { get; set; }

    }
}
