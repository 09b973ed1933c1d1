namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 门店供货订单提交页面响应对象
    /// </summary>
    public class MaPrShoppingCartResp
    {
        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// ItemSubno
        /// </summary>
        public string ItemSubno { get; set; }

        /// <summary>
        /// ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// SalePrice
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// ActuralPrice
        /// </summary>
        public string ActuralPrice { get; set; }

        /// <summary>
        /// StockQty
        /// </summary>
        public string StockQty { get; set; }

        /// <summary>
        /// FewDaysSellQty
        /// </summary>
        public string FewDaysSellQty { get; set; }

        /// <summary>
        /// ItemSize
        /// </summary>
        public string ItemSize { get; set; }

        /// <summary>
        /// ItemType
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// CtrlStockFlag
        /// </summary>
        public string CtrlStockFlag { get; set; }

        /// <summary>
        /// PoolFlag
        /// </summary>
        public string PoolFlag { get; set; }

        /// <summary>
        /// LifecycleFlag
        /// </summary>
        public string LifecycleFlag { get; set; }

        /// <summary>
        /// UnitFactor
        /// </summary>
        public string UnitFactor { get; set; }

        /// <summary>
        /// UnitNo
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// ItemClsId
        /// </summary>
        public string ItemClsId { get; set; }
    }
}
