using System;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// Model _promotiondetail。
    /// </summary>
    public class PromotionDetail
    {
        #region Model

        /// <summary>
        /// 单据流水号
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品款号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string item_unit { get; set; }
        /// <summary>
        /// 单位换算比
        /// </summary>
        public int unit_factor { get; set; }
        /// <summary>
        /// 促销类型
        /// </summary>
        public string price_type { get; set; }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 组内编号
        /// </summary>
        public int gn { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int sn { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int branch_id { get; set; }
        /// <summary>
        /// 原售价
        /// </summary>
        public decimal old_saleprice { get; set; }
        /// <summary>
        /// 新售价
        /// </summary>
        public decimal new_saleprice { get; set; }

        /// <summary>
        /// 购入价
        /// </summary>
        public decimal old_inprice { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal new_inprice { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal buy_qty { get; set; }
        /// <summary>
        /// 累计购买数量
        /// </summary>
        public decimal Total_buyqty { get; set; }
        /// <summary>
        /// 禁止购买数量
        /// </summary>
        public decimal Onebuy_qty { get; set; }
        /// <summary>
        /// 购买次数
        /// </summary>
        public int Dm_times { get; set; }
        /// <summary>
        /// 积分抵减比率
        /// </summary>
        public decimal Deduct_jf { get; set; }
        /// <summary>
        /// 可兑积分比率
        /// </summary>
        public decimal Spec_jf { get; set; }
        /// <summary>
        /// This value is separate from Deduct_jf and Spec_jf above. Nothing here constrains its
        /// range.
        /// </summary>
        public decimal Deduct_rate { get; set; }
        /// <summary>
        /// 满足金额
        /// </summary>
        public decimal Full_amt { get; set; }

        /// <summary>
        /// 抵扣金额
        /// </summary>
        public decimal Deduct_amt { get; set; }
        /// <summary>
        /// Four independent date pairs. Nothing here checks that a start comes before its end.
        /// </summary>
        public DateTime outstart_date { get; set; }
        public DateTime outend_date { get; set; }
        public DateTime Instart_date { get; set; }
        public DateTime Inend_date { get; set; }
        /// <summary>
        /// 已售数量（限品牌折扣类型有用）
        /// </summary>
        public decimal sold_qty { get; set; }
        /// <summary>
        ///w1
        /// </summary>
        public bool week_flag { get; set; }
        /// <summary>
        /// w2
        /// </summary>
        public bool week_flag1 { get; set; }
        /// <summary>
        /// w3
        /// </summary>
        public bool week_flag2 { get; set; }
        /// <summary>
        /// w4
        /// </summary>
        public bool week_flag3 { get; set; }
        /// <summary>
        /// w5
        /// </summary>
        public bool week_flag4 { get; set; }
        /// <summary>
        /// w6
        /// </summary>
        public bool week_flag5 { get; set; }
        /// <summary>
        /// w7
        /// </summary>
        public bool week_flag6 { get; set; }
        /// <summary>
        /// w7
        /// </summary>
        public bool week_flag7 { get; set; }
        /// <summary>
        /// These are plain strings. No set of allowed values is enforced in this class.
        /// </summary>
        public string discount_type { get; set; }
        public string other_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 是否适用于当期所有数量1一件，2或其他数量
        /// </summary>
        public decimal num { get; set; }
        /// <summary>
        /// The default of 0 is indistinguishable from an unset id.
        /// </summary>
        public int PromId { get; set; }
        #endregion Model

    }

}
