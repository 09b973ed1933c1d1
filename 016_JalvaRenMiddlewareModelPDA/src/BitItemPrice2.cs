/*
 * Same item, branch, barcode, three-price and unit fields as BitItemPrice, in an unrelated type
 * that serves as the element of BitItemPrice3's paged list.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemPrice2

    /// <summary>
    /// BitItemPrice object for NHibernate mapped table 'bit_itemPrice'.
    /// </summary>
    public class BitItemPrice2
    {
        #region Member Variables

        protected string _itemno;
        protected string _branchno;
        protected string _itemsubno;
        /// <summary>
        /// Purchase, sales and retail prices start at 0 and are stored as given, negative values
        /// included.
        /// </summary>
        protected Decimal _purchaseprice;
        protected Decimal _salesprice;
        protected Decimal _retailprice;
        protected string _unitno;

        #endregion
        #region Constructors

        /// <summary>
        /// Every field stays at its default until set.
        /// </summary>
        public BitItemPrice2() { }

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

        /// <summary>
        /// item_subno is kept beside item_no with no check that the two belong together.
        /// </summary>
        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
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

        /// <summary>
        /// Note the capital U in Unit_no; any mapping by member name must match it exactly.
        /// </summary>
        public virtual string Unit_no
        {
            get { return _unitno; }
            set { _unitno = value; }
        }

        #endregion
    }

    #endregion
}
