/*
 * Flat response row describing one barcode of an item with its names, class, brand, unit, prices
 * and ids. All members are auto-properties, so prices default to 0 and strings to null whenever a
 * source leaves them unset.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BIVItemSubnoResq

    /// <summary>
    /// BIVItemSubnoResq 
    /// </summary>
    public class BIVItemSubnoResq
    {

        public virtual string item_subno { get; set; }

        public virtual string item_no { get; set; }

        public virtual string item_name { get; set; }

        public virtual string item_subname { get; set; }

        public virtual string item_clsid { get; set; }

        public virtual string item_brand { get; set; }

        public virtual string unit_no { get; set; }

        /// <summary>
        /// Not virtual, unlike its neighbours, and an int, so a fractional unit factor cannot be
        /// held in this row.
        /// </summary>
        public int unit_factor { get; set; }

        public virtual decimal in_price { get; set; }

        public virtual decimal pf_price { get; set; }

        public virtual decimal sale_price { get; set; }

        /// <summary>
        /// 会员特价
        /// </summary>
        public virtual decimal vip_price { get; set; }

        public virtual int sup_id { get; set; }

        public virtual int item_id { get; set; }

        public virtual string dept_no { get; set; }

        public virtual string price_subno { get; set; }
        #endregion
    }


}
