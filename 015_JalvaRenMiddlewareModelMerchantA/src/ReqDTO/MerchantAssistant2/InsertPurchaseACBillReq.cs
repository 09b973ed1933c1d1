/*
 * Request to insert a check sheet. A master row holds sheet-level amounts, and a list of detail
 * rows holds per-item original and actual price, quantity and amount. InsertPurchaseACBillReq ties
 * one master to its details, and every row value is a string.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class ma_t_check_supsheet_master
    {
        public string Sheetno { get; set; }
        public string BranchId { get; set; }
        public string VoucherNo { get; set; }
        public string SupNo { get; set; }
        /// <summary>
        /// The three amounts are strings, so no numeric format or balancing rule is enforced here.
        /// </summary>
        public string SupSheetAmount { get; set; }
        public string SheetAmount { get; set; }
        public string BalanceAmount { get; set; }
        public string OperId { get; set; }
        public string OperDate { get; set; }
        public string Memo { get; set; }
        public string UpFlag { get; set; }
    }

    public class ma_t_check_supsheet_detail
    {
        public string FlowId { get; set; }
        /// <summary>
        /// Each detail carries its own SheetNo, separate from the master's Sheetno. Nothing in
        /// these types ties the two together.
        /// </summary>
        public string SheetNo { get; set; }
        public string ItemNo { get; set; }
        public string ItemSubno { get; set; }
        public string UnitNo { get; set; }
        public string OriginalPrice { get; set; }
        public string OriginalQty { get; set; }
        public string OrigSaleAmount { get; set; }
        /// <summary>
        /// The Actural values sit beside the Original ones, so each line sends both the original
        /// and the actual price, quantity and amount.
        /// </summary>
        public string ActuralPrice { get; set; }
        public string ActuralQty { get; set; }
        public string SaleAmount { get; set; }
    }

    public class InsertPurchaseACBillReq : BaseReq
    {
       public ma_t_check_supsheet_master Master { get; set; }
       public List<ma_t_check_supsheet_detail> Detail { get; set; }
    }
}
