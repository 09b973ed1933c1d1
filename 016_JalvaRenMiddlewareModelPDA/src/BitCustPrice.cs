/*
 * Per-customer price row for one item, branch and unit. It holds item, branch, customer and
 * price-type codes plus a price and a discount, each a virtual pass-through to a protected field.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitCustPrice

    /// <summary>
    /// BitCustPrice object for NHibernate mapped table 'bit_custPrice'.
    /// </summary>
    public class BitCustPrice
    {
        #region Member Variables

        protected string _itemno;
        protected string _branchno;
        protected string _custno;
        protected string _pricetype;
        /// <summary>
        /// cust_price and discount are independent decimals defaulting to 0, and nothing here
        /// applies the discount to the price: with cust_price 10 and discount 0.9, the stored price
        /// stays 10.
        /// </summary>
        protected Decimal _custprice;
        protected Decimal _discount;
        protected string _unitno;
        protected string _itemsubno;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with null codes and zero amounts.
        /// </summary>
        public BitCustPrice() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public virtual string cust_no
        {
            get { return _custno; }
            set { _custno = value; }
        }

        public virtual string price_type
        {
            get { return _pricetype; }
            set { _pricetype = value; }
        }

        public virtual decimal cust_price
        {
            get { return _custprice; }
            set { _custprice = value; }
        }

        public virtual decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        public virtual string unit_no
        {
            get { return _unitno; }
            set { _unitno = value; }
        }

        /// <summary>
        /// item_subno is stored beside item_no with no check that it belongs to that item.
        /// </summary>
        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        #endregion
    }

    #endregion
}
