/*
 * Pricing-preview request. `Master` holds the sale header and `Detail` its lines, together with
 * VIP type, preferential type and discount strings. The header and line classes are plain shapes
 * nested into this request.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemDetailPreReq : BaseReq
    {
        /// <summary>
        /// A reference property, so it is null if the caller omits the header.
        /// </summary>
        public MaTSalessMasterReq1 Master { get; set; }

        /// <summary>
        /// Holds the sale lines; it is null if omitted and empty if the caller sends an empty list.
        /// </summary>
        public List<MaTSalessDetailReq1> Detail { get; set; }

        public string VipType { get; set; }

        public string PreferentialType { get; set; }

        /// <summary>
        /// `Discount` is a string, so a consumer must parse it before doing any arithmetic with it.
        /// </summary>
        public string Discount { get; set; }
    }

    /// <summary>
    /// Sale header with the same members as `PosTSalessMasterResp` except `SubAmt`, which is a
    /// decimal here where that class uses a string `SaleAmt`.
    /// </summary>
    public class MaTSalessMasterReq1
    {

        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// Header total as a decimal; it defaults to 0 when not supplied.
        /// </summary>
        public decimal SubAmt { get; set; }
        public string VipNo { get; set; }
        public string CashierNo { get; set; }
        public string OperDate { get; set; }
        public string CashNo { get; set; }
        public string UpFlag { get; set; }
        public string Memo { get; set; }
        public string SaleWay { get; set; }
        public string SourceSheetNo { get; set; }
    }

    /// <summary>
    /// One sale line. Its prices, quantity, amount and rate are decimals, unlike the all-string
    /// `PostTSalessDetailResp`.
    /// </summary>
    public class MaTSalessDetailReq1
    {
        public string SheetNo { get; set; }
        public string ItemId { get; set; }
        public string ItemSubno { get; set; }
        /// <summary>
        /// `OriginalPrice`, `SalePrice`, `ActuralQty`, `SubAmt` and `DeductRate` all default to 0
        /// if omitted.
        /// </summary>
        public decimal OriginalPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal ActuralQty { get; set; }
        public decimal SubAmt { get; set; }
        public decimal DeductRate { get; set; }
        public string SpecFlag { get; set; }
        public string SpecFlowId { get; set; }
        public string ResItem { get; set; }
        public string ItemClsId { get; set; }
        public string ClerNo { get; set; }

    }
}
