using System;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion
{
    /// <summary>
    /// 特价促销POS端数据模型（折后价，特价，满减）
    /// </summary>
    public class PosTspecPriceNew
    {
        /// <summary>
        /// flow_id identifies the promotion row. PosTspecPriceNew1 carries the same id as a string.
        /// </summary>
        public int flow_id { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public int item_id { get; set; }

        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 参加促销的单位
        /// </summary>
        public string item_unit { get; set; }

        /// <summary>
        /// unit_factor is the multiplier for the unit that takes part in the promotion.
        /// </summary>
        public int unit_factor { get; set; }

        /// <summary>
        /// 促销类型(0：折后价 1：特价 2：满减  3：X元购换购 4：X件Y折)
        /// </summary>
        public string price_type { get; set; }

        /// <summary>
        /// voucher_no is a string code for the promotion; it is not a numeric id.
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        ///连续下定编号，如果为0，表示无此限制 
        /// </summary>
        public int gn { get; set; }

        /// <summary>
        ///在连续编号中的序号，如果为0，表示在此编号为任意购买 
        /// </summary>
        public int sn { get; set; }

        /// <summary>
        ///门店内码 
        /// </summary>
        public int branch_id { get; set; }

        /// <summary>
        /// 原售价 
        /// </summary>
        public decimal old_saleprice { get; set; }

        /// <summary>
        ///现售价 
        /// </summary>
        public decimal new_saleprice { get; set; }

        /// <summary>
        /// old_inprice pairs with new_inprice. Outside X-yuan-buy promotions, new_inprice holds a
        /// discount that must be divided by 10 when read.
        /// </summary>
        public decimal old_inprice { get; set; }

        /// <summary>
        ///进货价（X元购专用，其他促销此字段表示折扣，查询时需要除以10）
        /// </summary>
        public decimal new_inprice { get; set; }

        /// <summary>
        ///折扣 
        /// </summary>
        public decimal discount { get; set; }

        /// <summary>
        ///  单品限购数量
        /// </summary>
        public decimal buy_qty { get; set; }

        /// <summary>
        ///   限购总量
        /// </summary>
        public decimal Total_buyqty { get; set; }

        /// <summary>
        ///   首次限购数量
        /// </summary>  
        public decimal Onebuy_qty { get; set; }

        /// <summary>
        /// Dm_times, Deduct_jf, Spec_jf and Deduct_rate are stored as given. Deduct_rate is an int
        /// here but a string in PosTspecPriceNew1.
        /// </summary>
        public int Dm_times { get; set; }

        public decimal Deduct_jf { get; set; }

        public decimal Spec_jf { get; set; }

        public int Deduct_rate { get; set; }

        /// <summary>
        /// 满减促销时的满足金额 
        /// </summary>
        public decimal Full_amt { get; set; }

        /// <summary>
        /// 满豪免停车的减去金额 
        /// </summary>
        public decimal Deduct_amt { get; set; }

        /// <summary>
        /// 售价促销开始日期 
        /// </summary>
        public DateTime outstart_date { get; set; }

        /// <summary>
        /// 售价促销结束日期 
        /// </summary>
        public DateTime outend_date { get; set; }

        /// <summary>
        ///   进价促销开始日期
        /// </summary>
        public DateTime Instart_date { get; set; }

        /// <summary>
        ///   进价促销结束日期
        /// </summary>
        public DateTime Inend_date { get; set; }

        /// <summary>
        /// sold_qty is the quantity already sold under this promotion.
        /// </summary>
        public decimal sold_qty { get; set; }

        /// <summary>
        /// 是否执行促销标志0：要执行1：跳过不执行
        /// </summary>
        public int week_flag { get; set; }

        /// <summary>
        ///   是否执行促销标志_星期一0：要执行1：跳过不执行
        /// </summary>
        public int week_flag1 { get; set; }

        /// <summary>
        /// week_flag2, week_flag4 and week_flag6 follow the same rule as the flags around them: 0
        /// means run the promotion, 1 means skip it.
        /// </summary>
        public int week_flag2 { get; set; }

        /// <summary>
        ///   是否执行促销标志_星期三0：要执行1：跳过不执行
        /// </summary>
        public int week_flag3 { get; set; }

        public int week_flag4 { get; set; }

        /// <summary>
        ///   是否执行促销标志_星期五0：要执行1：跳过不执行
        /// </summary>
        public int week_flag5 { get; set; }

        public int week_flag6 { get; set; }

        /// <summary>
        ///  是否执行促销标志_星期日0：要执行1：跳过不执行
        /// </summary>
        public int week_flag7 { get; set; }

        /// <summary>
        /// discount_type, item_subno1 and memo are plain strings with no fixed format enforced
        /// here.
        /// </summary>
        public string discount_type { get; set; }

        public string item_subno1 { get; set; }

        /// <summary>
        /// 此字段特价促销专用（此字段磁5.5版本以后开始使用。原来的折扣全部废弃现改用此字段  0:零售价不打折 1：零售价打折')
        /// </summary>
        public string other_flag { get; set; }

        public string memo { get; set; }
    }

    /// <summary>
    /// DTO，用来做两级排序
    /// </summary>
    public class PosTspecPriceNew1
    {
        /// <summary>
        /// 售价（根据促销类型三者取一）
        /// </summary>
        public decimal new_saleprice { get; set; }

        /// <summary>
        /// 参加促销标志
        /// </summary>
        public string spec_flag { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_id { get; set; }

        /// <summary>
        /// These fields mirror the limits on PosTspecPriceNew, but deduct_rate is text here.
        /// </summary>
        public string deduct_rate { get; set; }

        public decimal onebuy_qty { get; set; }

        public decimal total_buyqty { get; set; }

        public decimal buy_qty { get; set; }
    }
}
