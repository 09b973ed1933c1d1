namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 商品条码档响应对象
    /// </summary>
    public class MaPrGetWarehouseItemPriceListResp
    {
        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// BranchId
        /// </summary>

        public string BranchId { get; set; }
        /// <summary>
        /// Barcode
        /// </summary>

        public string Barcode { get; set; }
        /// <summary>
        /// PurchasePrice
        /// </summary>

        public string PurchasePrice { get; set; }
        /// <summary>
        /// SalesPrice
        /// </summary>

        public string SalesPrice { get; set; }
        /// <summary>
        /// RetailPrice
        /// </summary>

        public string RetailPrice { get; set; }
        /// <summary>
        /// UnitNo
        /// </summary>

        public string UnitNo { get; set; }
        /// <summary>
        /// VipPrice
        /// </summary>

        public string VipPrice { get; set; }
        /// <summary>
        /// VipPrice2
        /// </summary>

        public string VipPrice2 { get; set; }
        /// <summary>
        /// VipPrice3
        /// </summary>

        public string VipPrice3 { get; set; }
    }
}
