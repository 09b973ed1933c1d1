using System;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Header of a transfer-out sheet. Its fields match the transfer-in header, and TransNo carries
    /// the transfer number that both sides share.
    /// </summary>
    public class MaTTransferOutMasterReq
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 门店名
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// 门店数据库名
        /// </summary>
        public string BranchIdDb { get; set; }

        /// <summary>
        /// 传票号
        /// </summary>
        public string VoucherNo { get; set; }

        /// <summary>
        /// CustNo(根据Region自动生成)
        /// </summary>
        public string CustNo { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public string SupNo { get; set; }

        /// <summary>
        /// 交易方式(Half:半开Cash:现销,Over:超市销售,Bad:坏账)
        /// </summary>
        public string OrderType { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// 实际金额
        /// </summary>
        public string RealAmt { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public string PaidAmt { get; set; }

        /// <summary>
        /// 建单人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 建单日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 要货人
        /// </summary>
        public string OrderMan { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string TotalAmt { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 产销存要额外处理的标志
        /// </summary>
        public string UpFlag { get; set; }

        /// <summary>
        /// 调拨单号
        /// </summary>
        public string TransNo { get; set; }
    }
}
