using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Sales return upload. Master and Detail have no defaults and stay null when left out of the
    /// body.
    /// </summary>
    public class MaPrInsertTicketReturnReq : BaseReq
    {
        public MaTSalesReturnMasterReq Master { get; set; }
        public List<MaTSalesReturnDetailReq> Detail { get; set; }
    }
    /// <summary>
    /// Header of a return ticket. It has the same fields as the sales ticket header but no message
    /// summary or change reason.
    /// </summary>
    public class MaTSalesReturnMasterReq
    {
        /// <summary> 
        ///单号 
        /// </summary> 
        public string SheetNo { get; set; }
        /// <summary> 
        ///门店名 
        /// </summary> 
        public string BranchId { get; set; }
        /// <summary> 
        ///门店数据库名 
        /// </summary> 
        public string BranchIdDb { get; set; }
        /// <summary> 
        ///传票号 
        /// </summary> 
        public string VoucherNo { get; set; }
        /// <summary> 
        ///CustNo(根据Region自动生成) 
        /// </summary> 
        public string CustNo { get; set; }
        /// <summary> 
        ///供应商编号 
        /// </summary> 
        public string SupNo { get; set; }
        /// <summary> 
        ///交易方式(Half:半开Cash:现销,Over:超市销售,Bad:坏账) 
        /// </summary> 
        public string OrderType { get; set; }
        /// <summary> 
        ///折扣 
        /// </summary> 
        public string Discount { get; set; }
        /// <summary> 
        ///实际金额 
        /// </summary> 
        public string RealAmt { get; set; }
        /// <summary> 
        ///实付金额 
        /// </summary> 
        public string PaidAmt { get; set; }
        /// <summary> 
        ///建单人 
        /// </summary> 
        public string OperId { get; set; }
        /// <summary> 
        ///建单日期 
        /// </summary> 
        public string OperDate { get; set; }
        /// <summary> 
        ///要货人 
        /// </summary> 
        public string OrderMan { get; set; }
        /// <summary> 
        ///金额 
        /// </summary> 
        public string TotalAmt { get; set; }
        /// <summary> 
        ///备注 
        /// </summary> 
        public string Memo { get; set; }
        /// <summary> 
        ///产销存要额外处理的标志 
        /// </summary> 
        public string UpFlag { get; set; }
    }

    /// <summary>
    /// One returned line. OldFlowId refers to a line flow number; like the prices and quantities,
    /// it is a string.
    /// </summary>
    public class MaTSalesReturnDetailReq
    {
        /// <summary> 
        ///流水号 
        /// </summary> 
        public string FlowId { get; set; }
        /// <summary> 
        ///单号 
        /// </summary> 
        public string SheetNo { get; set; }
        /// <summary> 
        ///商品编号 
        /// </summary> 
        public string ItemId { get; set; }
        /// <summary> 
        ///子类型 
        /// </summary> 
        public string ItemSubno { get; set; }
        /// <summary> 
        ///单位编号 
        /// </summary> 
        public string UnitNo { get; set; }
        /// <summary> 
        ///单位因子 
        /// </summary> 
        public string UnitFactor { get; set; }
        /// <summary> 
        ///原价 
        /// </summary> 
        public string OriginalPrice { get; set; }
        /// <summary> 
        ///原数量 
        /// </summary> 
        public string OriginalQty { get; set; }
        /// <summary> 
        ///实价 
        /// </summary> 
        public string ActuralPrice { get; set; }
        /// <summary> 
        ///实数量 
        /// </summary> 
        public string ActuralQty { get; set; }
        /// <summary> 
        ///小计 
        /// </summary> 
        public string SubAmt { get; set; }
        /// <summary> 
        ///原始流水 
        /// </summary> 
        public string OldFlowId { get; set; }
        /// <summary> 
        ///生产日期 
        /// </summary> 
        public string ProductDate { get; set; }
        /// <summary> 
        ///售价 
        /// </summary> 
        public string SalePrice { get; set; }
        /// <summary> 
        ///备注(考核日期) 
        /// </summary> 
        public string Memo { get; set; }
    }
}
