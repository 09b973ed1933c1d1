/*
 * Links an item and barcode to a supplier and branch with a purchase price. Each virtual property
 * forwards to one protected field.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemSup

    /// <summary>
    /// BitItemSup object for NHibernate mapped table 'bit_itemSup'.
    /// </summary>
    public class BitItemSup
    {
        #region Member Variables

        protected string _itemno;
        protected string _itemsubno;
        protected string _supno;
        protected string _branchno;
        /// <summary>
        /// A decimal defaulting to 0; ItemSup keeps the same price as a string, so moving values
        /// between the two needs conversion.
        /// </summary>
        protected Decimal _purchaseprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves codes null and the price at 0.
        /// </summary>
        public BitItemSup() { }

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

        /// <summary>
        /// sup_no accepts any text, including null or empty.
        /// </summary>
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
