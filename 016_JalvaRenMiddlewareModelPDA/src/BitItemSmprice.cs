/*
 * Maps an item and a price class to one sales price; the three properties forward to protected
 * fields without checks.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemSmprice

    /// <summary>
    /// BitItemSmprice object for NHibernate mapped table 'Bit_ItemSMPrice'.
    /// </summary>
    public class BitItemSmprice
    {
        #region Member Variables

        protected string _itemno;
        /// <summary>
        /// A string, so class codes like '01' keep their leading zero.
        /// </summary>
        protected string _priceclass;
        protected Decimal _salesprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with null codes and a price of 0.
        /// </summary>
        public BitItemSmprice() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public virtual string price_class
        {
            get { return _priceclass; }
            set { _priceclass = value; }
        }

        /// <summary>
        /// No rounding or sign check runs on set.
        /// </summary>
        public virtual decimal sales_price
        {
            get { return _salesprice; }
            set { _salesprice = value; }
        }

        #endregion
    }

    #endregion
}
