using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购申请单(商品批量修改)
    /// </summary>
    public class InsertFreashPrBillPrDetailReq : BaseReq
    {
        /// <summary>
        /// 商品明细
        /// </summary>
        public List<InsertFreashPrBillPrDetailReq1> DetailList { get; set; }
    }
    /// <summary>
    /// One purchase-request line to change in bulk. Quantities and prices are decimals, while
    /// IndustryAmt and TotalNetQty are strings. OldSupNo holds the previous supplier, kept for a
    /// supplier change.
    /// </summary>
    public class InsertFreashPrBillPrDetailReq1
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
        /// 报价
        /// </summary>
        public decimal ActuralPrice { get; set; }

        /// <summary>
        /// 报价总额
        /// </summary>
        public decimal SubAmt { get; set; }

        /// <summary>
        /// 行数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string PrStatus { get; set; }

        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }
        /// <summary>
        ///  利润率
        /// </summary>
        public string IndustryAmt { get; set; }
        /// <summary>
        /// 品项合计毛重
        /// </summary>
        public string TotalNetQty { get; set; }

        /// <summary>
        /// 老供应商
        /// </summary>
        public string OldSupNo { get; set; }

    }
}
