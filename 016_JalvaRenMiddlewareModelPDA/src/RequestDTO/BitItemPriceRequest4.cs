using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 零售 - 商品价格操作 更新价格
    /// </summary>
    public class BitItemPriceRequest4
    {
        /// <summary>
        /// 价格
        /// </summary>
        public string sale_price { get; set; }
        /// <summary>
        /// 分店ID
        /// </summary>
        public string branch_id { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// BitItemUnit 单位换算
        /// </summary>
        public string unit_factor { get; set; }
        /// <summary>
        /// 没有时 抓"0"
        /// </summary>
        public string item_subno1 { get; set; }
        /// <summary>
        /// 没有时 抓"0"
        /// </summary>
        public string item_subno2 { get; set; }
    }
}
