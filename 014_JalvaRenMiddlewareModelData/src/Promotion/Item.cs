using System;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public class Item
    {

        public int Id { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 赠送商品款号
        /// </summary>
        public string res_item_subno { get; set; }
        /// <summary>
        /// 商品款号
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 品牌ID编号
        /// </summary>
        public int item_brand { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no { get; set; }

        /// <summary>
        /// 颜色/规格
        /// </summary>
        public string item_size
        {
            get
            {
                // Only the literal text "null", in any letter case, is turned into an empty
                // string. A real null, empty or whitespace value is returned unchanged.
                if (!string.IsNullOrWhiteSpace(_item_size)
                    && _item_size.ToLower() == "null")
                {
                    return "";
                }
                else
                {
                    return _item_size;
                }
            }
            set
            {
                _item_size = value;
            }
        }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal source_price { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal sale_price { get; set; }

        /// <summary>
        /// 特价处理类型（1-餐厅支付 2-员工支付
        /// </summary>
        public string spec_flag { get; set; }

        /// <summary>
        /// 特价申请单号
        /// </summary>
        public string spec_flowid { get; set; }

        /// <summary>
        /// 让扣利率
        /// </summary>
        public decimal deduct_rate { get; set; }

        /// <summary>
        /// 赠送商品款号
        /// </summary>
        public string res_item { get; set; }

        /// <summary>
        /// 购销数量
        /// </summary>
        public decimal sale_qty { get; set; }

        /// <summary>
        /// 最低售价
        /// </summary>
        public decimal min_saleprice { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public int sup_id { get; set; }

        /// <summary>
        /// 商品类别ID编号
        /// </summary>
        public int item_clsid { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public decimal subtotal { get; set; }
         
        /// <summary>
        /// 原价小计
        /// </summary>
        public decimal Sourcesubtotal { get; set; }

        /// <summary>
        /// The raw stored size is public, so reading it directly bypasses the "null" to empty
        /// conversion in item_size.
        /// </summary>
        public string _item_size { get; set; }

        /// <summary>
        /// 原剩余数量
        /// </summary>
        public decimal yuqty { get; set; }

        /// <summary>
        /// 0=正常1=款号缺失2=规格缺失3=赠送商品4=都缺失5=原单有赠送商品问题7=有退货记录,禁止退货8=预警商品,禁止销售
        /// </summary>
        public int delete { get; set; }

        /// <summary>
        /// 占用余额
        /// </summary>
        public decimal Shareatm { get; set; }
        /// <summary>
        /// 不允许打折 (false:允许在营业员界面打折,true:允许在营业员界面打折需要提交经理审批)
        /// </summary>
        public bool IsPromotion
        {
            get
            {
                // This is true only when the original price is strictly higher than the sale
                // price. Equal prices, or a sale price above the original, give false.
                return source_price > sale_price ? true : false;
            }
            // The setter discards its value, so the flag always follows the two prices.
            set
            {

            }
        }


        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool res
        {
            get
            {
                // The flag is derived only from res_item being non-blank; res_item_subno plays no
                // part. The setter discards assignments.
                return string.IsNullOrWhiteSpace(res_item) == false;
            }
            set
            {
            }
        }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal res_amt { get; set; }
        /// <summary>
        /// PII正式会员价
        /// </summary>
        public decimal VipPrice { get; set; }
        /// <summary>
        /// 商品类别编号
        /// </summary>
        public String item_clsno { get; set; }

        /// <summary>
        /// 兑换积分
        /// </summary>
        public Decimal vip_integral { get; set; }

        /// <summary>
        /// 让扣积分
        /// </summary>
        public Decimal deduct_jf { get; set; }

        /// <summary>
        /// 特殊兑换积分
        /// </summary>
        public Decimal vip_spec_integral { get; set; }

        /// <summary>
        /// 整单特价积分
        /// </summary>
        public Decimal spec_jf { get; set; }

        /// <summary>
        /// 让扣单没有涉及
        /// </summary>
        public String fpromote_no { get; set; }

        /// <summary>
        /// This field and the four after it have no documented meaning here. They are carried as
        /// plain values.
        /// </summary>
        public String fpromote2_no { get; set; }

        public String fpromote3_no { get; set; }

        public Decimal ffav_amt { get; set; }

        public Decimal ffav2_amt { get; set; }

        public Decimal ffav3_amt { get; set; }
        /// <summary>
        /// 是否促销 促销是1,特价是0
        /// </summary>
        public string IsSpecPriceFlag { get; set; } = "1";


    }

    /// <summary>
    /// Model _item。
    /// </summary>
    public class ItemZT
    {
        #region Model
        /// <summary>
        /// 商品ID
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 品牌编码,为空时写到单据表里是0
        /// </summary>
        public string brandCode { get; set; }
        /// <summary>
        /// 商品缺少正确型号与规格(9-缺款缺型,1-缺款号,2-缺型号规格,为空代表没错误)
        /// </summary>
        public Int32 sx_flag { get; set; }
        #endregion Model
    }

    /// <summary>
    /// 错误商品款号
    /// </summary>
    public class ErrorItemSubno
    {
        public string ItemSubNo { get; set; }
        public string Msg { get; set; }
    }
}
