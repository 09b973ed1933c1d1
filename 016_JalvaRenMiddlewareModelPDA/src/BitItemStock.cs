/*
 * Stock figures for one item: a stock quantity and a stock total, both decimals behind virtual
 * pass-through properties.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemStock

    /// <summary>
    /// BitItemStock object for NHibernate mapped table 'bit_itemStock'.
    /// </summary>
    public class BitItemStock
    {
        #region Member Variables

        protected string _itemno;
        /// <summary>
        /// stock_qty and stock_all are set independently; nothing here keeps one within the other,
        /// and both default to 0.
        /// </summary>
        protected Decimal _stockqty;
        protected Decimal _stockall;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves item_no null and both figures at 0.
        /// </summary>
        public BitItemStock() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public virtual decimal stock_qty
        {
            get { return _stockqty; }
            set { _stockqty = value; }
        }

        public virtual decimal stock_all
        {
            get { return _stockall; }
            set { _stockall = value; }
        }

        #endregion
    }

    #endregion
}
