using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 账单对账实体类
    /// </summary>
    public class XddBill
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 平台名称
        /// </summary>
        public string PlatformName { get; set; }
        /// <summary>
        /// 账单数量
        /// </summary>
        public int BillCount { get; set; }
        /// <summary>
        /// 打包费
        /// </summary>
        public decimal PackingFee { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 平台服务费
        /// </summary>
        public decimal PlatformServiceFee { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal ShippingFee { get; set; }
        /// <summary>
        /// 折扣费
        /// </summary>
        public decimal ActShopFee { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal ShopReceiptAmount { get; set; }
        /// <summary>
        /// 门店实收
        /// </summary>
        public decimal Total { get; set; }
        /// <summary>
        /// 实际平台服务费
        /// </summary>
        public decimal ActPlatformFee { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime BusinessDate { get; set; }
    }
}
