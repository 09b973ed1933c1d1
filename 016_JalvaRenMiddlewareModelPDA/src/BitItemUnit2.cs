/*
 * Same fields as BitItemUnit without the item name, in an unrelated type that is the element of
 * BitItemUnit3's paged list. Its properties forward to protected fields unchanged.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemUnit2

    /// <summary>
    /// BitItem object for NHibernate mapped table 'bit_itemUnit'.
    /// </summary>
    public class BitItemUnit2
    {
        #region Member Variables

        protected string _itemno;
        protected string _itemsubno;
        /// <summary>
        /// A decimal, so fractional factors are allowed; it defaults to 0, and no price here is
        /// scaled by it.
        /// </summary>
        protected Decimal _unitfactor;
        protected string _unitno;
        protected Decimal _salesprice;
        protected Decimal _retailprice;
        protected Decimal _inprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field starts at its default.
        /// </summary>
        public BitItemUnit2() { }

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

        public virtual decimal unit_factor
        {
            get { return _unitfactor; }
            set { _unitfactor = value; }
        }

        /// <summary>
        /// Capital U, as in BitItemUnit.
        /// </summary>
        public virtual string Unit_no
        {
            get { return _unitno; }
            set { _unitno = value; }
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

        /// <summary>
        /// in_price, sales_price and retail_price are independent decimals that default to 0 and
        /// are stored without rounding or sign checks.
        /// </summary>
        public virtual decimal in_price
        {
            get { return _inprice; }
            set { _inprice = value; }
        }

        #endregion
    }

    #endregion
}
