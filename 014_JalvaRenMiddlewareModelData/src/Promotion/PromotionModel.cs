/*
 * Summarises a promotion result, with item lists, error items, coupon details and totals. The
 * three totals are recomputed from ItemList and ReduceCashInfo on every read instead of being
 * stored. Their setters discard whatever is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// 优惠促销
    /// </summary>
    public class PromotionModel
    {
        /// <summary>
        /// 原价总金额
        /// </summary>
        public decimal SourceAmt
        {
            // Sums the original-price subtotals and rounds the result to two decimals by
            // formatting with "f2" and parsing back. A null ItemList yields 0.
            get
            {
                decimal val = 0.0M;
                if (ItemList != null)
                {
                    //优惠商品金额
                    val = Convert.ToDecimal(ItemList.Sum(a => a.Sourcesubtotal).ToString("f2"));
                }
                return val;
            }
            // Assigned values are ignored, so a read always reflects the current items.
            set { }
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt
        {
            get
            {
                decimal val = 0.0M;
                if (ItemList != null)
                {
                    decimal voucherAmt = 0;
                    // With no coupon, nothing is deducted. For example, subtotals of 120.00 and
                    // 80.50 with a pay_amount of 20 give a SaleAmt of 180.50.
                    if (ReduceCashInfo != null)
                    {
                        voucherAmt = ReduceCashInfo.pay_amount;
                    }
                    //优惠商品金额
                    val = Convert.ToDecimal((ItemList.Sum(a => a.subtotal) - voucherAmt).ToString("f2"));
                }
                return val;
            }
            set { }
        }
        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal ReduceAmt
        {
            // Derived from the two computed totals. For example, a SourceAmt of 250.00 and a
            // SaleAmt of 180.50 give a ReduceAmt of 69.50.
            get { return Convert.ToDecimal((SourceAmt - SaleAmt).ToString("f2")); }
            set { }
        }
        /// <summary>
        /// 错误商品款号
        /// </summary>
        public List<ErrorItemSubno> ErrorItemList { get; set; }

        /// <summary>
        /// 商品列表信息
        /// </summary>
        public List<Item> ItemList { get; set; }

        /// <summary>
        /// 折扣卷信息
        /// </summary>
        public reducecash ReduceCashInfo { get; set; }

        /// <summary>
        /// 全场满减赠品
        /// </summary>
        public List<Item> GiftItems { get; set; }
    }
}
