using JalvaRen.Middleware.Model.PDA.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    public class PromotionRespForApi
    {
        /// <summary>
        /// The raw values are stored unchanged. Only the getters run them through DecimalHelper.
        /// </summary>
        private decimal _SourceAmt;
        private decimal _SaleAmt;
        /// <summary>
        /// 总交易额
        /// </summary>
        public decimal SourceAmt { get => DecimalHelper.Covert2(_SourceAmt); set => _SourceAmt = value; }
        public decimal SaleAmt { get => DecimalHelper.Covert2(_SaleAmt); set => _SaleAmt = value; }
        /// <summary>
        /// ReduceAmt is computed from the raw fields and converted once. It is not the difference
        /// of the already-converted SourceAmt and SaleAmt.
        /// </summary>
        public decimal ReduceAmt { get => DecimalHelper.Covert2(_SourceAmt - _SaleAmt); }
        /// <summary>
        /// Neither list is initialised, so both are null until they are assigned.
        /// </summary>
        public List<ErrorItem> ErrorItemList { get; set; }
        public List<PromotionRespItemForApi2> ItemList { get; set; }

    }
    public class PromotionRespItemForApi
    {
        private decimal _Qty;
        private decimal _SourcePrice;
        private decimal _SalePrice;
        /// <summary>
        /// Qty and the prices go through Covert2 when read, but Amt goes through Covert3.
        /// </summary>
        private decimal _Amt;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 单位号
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ItemSize { get; set; }
        /// <summary>
        /// 商品类别
        /// </summary>
        public string ItemClsNo { get; set; }

        /// <summary>
        /// 特价还是零价
        /// </summary>
        public string SpecFlag { get; set; }
        /// <summary>
        /// 特价流水
        /// </summary>
        public string SpecFlagId { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal Qty { get => DecimalHelper.Covert2(_Qty); set => _Qty = value; }

        /// <summary>
        /// 后台原价
        /// </summary>
        public decimal SourcePrice { get => DecimalHelper.Covert2(_SourcePrice); set => _SourcePrice = value; }

        /// <summary>
        /// 打折价
        /// </summary>
        public decimal SalePrice { get => DecimalHelper.Covert2(_SalePrice); set => _SalePrice = value; }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal Amt { get => DecimalHelper.Covert3(_Amt); set => _Amt = value; }

        /// <summary>
        /// 是否参与了促销
        /// </summary>
        public bool IsPromotion { get; set; }

        /// <summary>
        /// 满减折率 = 满减金额
        /// </summary>
        public string DeductRate { get; set; }

    }
    public class PromotionRespItemForApi2
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 单位号
        /// </summary>
        public string unit_no { get; set; }
        private string _item_size;
        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size { get {
                // The literal text "null" in any letter case, such as "NULL", is read back as an
                // empty string. Null, empty or blank values are returned unchanged.
                if (!string.IsNullOrWhiteSpace(_item_size) && _item_size.ToLower() == "null")
                {
                    return "";
                }
                return _item_size;
                
                } set => _item_size = value; }

        /// <summary>
        /// 后台原价
        /// </summary>
        public string source_price { get; set; }

        /// <summary>
        /// 打折价
        /// </summary>
        public string sale_price { get; set; }

        /// <summary>
        /// 全价和特价，1是特价。0是全价
        /// </summary>
        public string spec_flag { get; set; }

        /// <summary>
        /// 特价流水
        /// </summary>
        public string spec_flowid { get; set; }


        /// <summary>
        /// 满户免停车的折扣或者金额
        /// </summary>
        public decimal deduct_rate { get; set; }

        /// <summary>
        /// 最后购买数量
        /// </summary>
        public string res_item { get; set; }
        /// <summary>
        /// sale_qty sits beside res_qty. Each is set on its own, and neither is derived from the
        /// other.
        /// </summary>
        public decimal sale_qty { get; set; }
        /// <summary>
        /// 最后总价
        /// </summary>
        public decimal res_amt { get; set; }
        /// <summary>
        /// 最后总量
        /// </summary>
        public decimal res_qty { get; set; }

        /// <summary>
        /// 最低打折价
        /// </summary>
        public decimal min_saleprice { get; set; }


        /// <summary>
        /// 商品类别
        /// </summary>
        public string item_clsno { get; set; }


        /// <summary>
        /// IsPromotion and res are plain flags that default to false.
        /// </summary>
        public bool IsPromotion { get; set; }

        public bool res { get; set; }
    }
}
