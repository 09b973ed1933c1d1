using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购验收单(商品批量修改)
    /// </summary>
    public class InsertFreashPrBillPiDetailReq : BaseReq
    {
        /// <summary>
        /// 商品明细
        /// </summary>
        public List<InsertFreashPrBillPiDetailReq1> DetailList { get; set; }

    }
    /// <summary>
    /// One received line of a purchase receipt to change in bulk. It carries the weights but no
    /// price, and TotalNetQty is a string.
    /// </summary>
    public class InsertFreashPrBillPiDetailReq1
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowId { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 供应商号
        /// </summary>
        public string SupNo { get; set; }

        /// <summary>
        /// 商品号 
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 商品大件数
        /// </summary>
        public decimal Pcs { get; set; }

        /// <summary>
        /// 商品重量
        /// </summary>
        public decimal WeightQty { get; set; }

        /// <summary>
        /// 包装重量
        /// </summary>
        public decimal TareQty { get; set; }

        /// <summary>
        /// 实际重量
        /// </summary>
        public decimal NetQty { get; set; }
        /// <summary>
        /// 行数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }

        /// <summary>
        ///  品项合计毛重
        /// </summary>
        public string TotalNetQty { get; set; }
    }
}
