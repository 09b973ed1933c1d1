/*
 * Item master record holding item and barcode numbers, names, class, brand, department, size,
 * unit, three prices, supplier, shelf, several text flags and a delivery price. Each property
 * forwards to a protected field. The only logic is in item_size, which turns a stored text null
 * into an empty string on read.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemInfo

    /// <summary>
    /// BitItemInfo object for NHibernate mapped table 'bit_itemInfo'.
    /// </summary>
    public class BitItemInfo
    {
        #region Member Variables

        protected string _itemno;
        protected string _itemsubno;
        protected string _itemname;
        protected string _itemsubname;
        protected string _itemclsno;
        protected string _itembrand;
        protected string _itemdeptno;
        protected string _itemsize;
        protected string _unitno;
        /// <summary>
        /// Purchase, sales and retail prices are separate decimals defaulting to 0, and none is
        /// derived from another.
        /// </summary>
        protected decimal _purchaseprice;
        protected decimal _salesprice;
        protected decimal _retailprice;
        protected string _supno;
        protected string _pystr;
        protected string _shelfname;
        /// <summary>
        /// SX_flag, lifecycle and the later flag fields are strings, so their allowed values are
        /// not fixed by this type.
        /// </summary>
        protected string _sxflag;
        protected string _lifecycle;
        protected string _servesitemflag;

        protected string _comboflag;

        protected string _sellway;

        protected string _stockflag;

        /// <summary>
        /// Defaults to 0 like the other prices, but its property is not virtual, unlike the members
        /// above it.
        /// </summary>
        protected decimal _deliveryprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default until set.
        /// </summary>
        public BitItemInfo() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        public virtual string item_name
        {
            get { return _itemname; }
            set { _itemname = value; }
        }

        public virtual string item_subname
        {
            get { return _itemsubname; }
            set { _itemsubname = value; }
        }

        public virtual string item_clsno
        {
            get { return _itemclsno; }
            set { _itemclsno = value; }
        }

        public virtual string item_brand
        {
            get { return _itembrand; }
            set { _itembrand = value; }
        }

        public virtual string item_deptno
        {
            get { return _itemdeptno; }
            set { _itemdeptno = value; }
        }

        public virtual string item_size
        {
            get
            {
                // Lowercasing and trimming apply only to the comparison: a stored ' NULL ' reads
                // back as an empty string, while a real null, an empty string or 'Nullable' are
                // returned as stored.
                if (_itemsize != null && _itemsize.ToLower().Trim() == "null")
                {
                    return "";
                }
                else
                {
                    // Returned without trimming, so ' M ' keeps its spaces; only the literal text
                    // null is replaced.
                    return _itemsize;
                }
            }
            // Stores the raw value, so the text 'null' remains in the field and the replacement
            // happens again on each read.
            set { _itemsize = value; }
        }

        public virtual string unit_no
        {
            get { return _unitno; }
            set { _unitno = value; }
        }

        public virtual decimal purchase_price
        {
            get { return _purchaseprice; }
            set { _purchaseprice = value; }
        }

        public virtual decimal sales_price
        {
            get { return _salesprice; }
            set { _salesprice = value; }
        }

        public virtual decimal retail_price
        {
            get { return _retailprice; }
            set { _retailprice = value; }
        }

        public virtual string sup_no
        {
            get { return _supno; }
            set { _supno = value; }
        }

        public virtual string py_str
        {
            get { return _pystr; }
            set { _pystr = value; }
        }

        public virtual string shelf_name
        {
            get { return _shelfname; }
            set { _shelfname = value; }
        }

        public virtual string SX_flag
        {
            get { return _sxflag; }
            set { _sxflag = value; }
        }

        public virtual string lifecycle
        {
            get { return _lifecycle; }
            set { _lifecycle = value; }
        }

        /// <summary>
        /// This property and the following four are not virtual, so a subclass cannot override
        /// them.
        /// </summary>
        public string servesitemflag
        {
            get { return _servesitemflag; }
            set { _servesitemflag = value; }
        }

        public string comboflag
        {
            get { return _comboflag; }
            set { _comboflag = value; }
        }

        public string sellway
        {
            get { return _sellway; }
            set { _sellway = value; }
        }

        public string stockflag
        {
            get { return _stockflag; }
            set { _stockflag = value; }
        }

        public decimal delivery_price
        {
            get { return _deliveryprice; }
            set { _deliveryprice = value; }
        }
        #endregion
    }

    #endregion
}
