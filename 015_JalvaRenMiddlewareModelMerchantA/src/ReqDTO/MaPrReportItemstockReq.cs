/*
 * Item stock report filter covering item, branch, item class, supplier, barcode, brand, status, a
 * computer-side permission value and stock quantity, all kept as strings. PageSize is a string
 * too, so any numeric parsing or range check happens wherever this request is consumed.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportItemstockReq : BaseReq
    {
        public string ItemId { get; set; }

        public string BranchId { get; set; }

        public string ItemClsId { get; set; }

        public string SupNo { get; set; }

        public string ItemIdTemp { get; set; }

        public string PageSize { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// 商品品牌
        /// </summary>
        public string ItemBrand { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 电脑端权限控制
        /// </summary>
        public string Computer { get; set; }

        public string StockQty { get; set; }
    }
}
