namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// Model _specdetail。
    /// </summary>
    public class SpecDetailBak
    {
        #region Model

        /// <summary>
        /// 审批单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 商品录入序号
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 满足金额
        /// </summary>
        public decimal full_amt { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal deduct_amt { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品款号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 购销价
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 购销数量
        /// </summary>
        public decimal sale_qty { get; set; }
        /// <summary>
        /// 特价类型 0-整单特价（针对整张单据打折 ） 1-商品特价（针对单个商品的特价）
        /// </summary>
        public string price_type { get; set; }
        /// <summary>
        /// 审批单是否已使用 0-未使用 1-已使用
        /// </summary>
        public string use_flag { get; set; }
        /// <summary>
        /// 审批单审批金额 （整单特价用）
        /// </summary>
        public string amt_check { get; set; }
        /// <summary>
        /// 如果商品不是特价而是折扣设为1
        /// </summary>
        public string vip_flag { get; set; }
        /// <summary>
        /// 商品折扣 （商品特价用）
        /// </summary>
        public decimal discount { get; set; }
        #endregion Model
    }

}
