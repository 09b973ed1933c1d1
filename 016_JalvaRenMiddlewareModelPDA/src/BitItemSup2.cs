/*
 * Same item, barcode, supplier, branch and purchase-price fields as BitItemSup, in an unrelated
 * type that is the element of BitItemSup3's paged list.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemSup2

    /// <summary>
    /// BitItemSup object for NHibernate mapped table 'bit_itemSup'.
    /// </summary>
    public class BitItemSup2
    {
        #region Member Variables

        protected string _itemno;
        protected string _itemsubno;
        protected string _supno;
        protected string _branchno;
        /// <summary>
        /// Defaults to 0 and is stored as given, with no rounding or sign check.
        /// </summary>
        protected Decimal _purchaseprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field starts at its default.
        /// </summary>
        public BitItemSup2() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        /// <summary>
        /// Nothing ties item_subno to item_no beyond sharing a row.
        /// </summary>
        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        public virtual string sup_no
        {
            get { return _supno; }
            set { _supno = value; }
        }

        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public virtual decimal purchase_price
        {
            get { return _purchaseprice; }
            set { _purchaseprice = value; }
        }

        #endregion
    }

    #endregion
}
