/*
 * Same nine fields and properties as CotTransferRequestDetail, in a separate, unrelated type, so
 * neither can stand in for the other without copying each member.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CotTransferRequestDetailAdd

    /// <summary>
    /// CotTransferRequestDetailAdd object for NHibernate mapped table 'cot_TransferRequestDetailAdd'.
    /// </summary>
    public class CotTransferRequestDetailAdd
    {
        #region Member Variables

        protected Decimal _flowid;
        protected string _sheetno;
        protected string _itemno;
        protected string _itemsubno;
        protected string _unitno;
        protected Decimal _unitfactor;
        /// <summary>
        /// _acturalprice backs actural_price and _actualqty backs actural_qty.
        /// </summary>
        protected Decimal _acturalprice;
        protected Decimal _actualqty;
        /// <summary>
        /// Not derived: a price of 1.5 and a quantity of 8 leave sub_amt at 0 until 12 is assigned.
        /// </summary>
        protected Decimal _subamt;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field starts at its default.
        /// </summary>
        public CotTransferRequestDetailAdd() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// flow_id is a decimal defaulting to 0, so an unassigned row and a row with id 0 look
        /// alike.
        /// </summary>
        public virtual Decimal flow_id
        {
            get { return _flowid; }
            set { _flowid = value; }
        }

        /// <summary>
        /// sheet_no matches a header by value only; no check runs here.
        /// </summary>
        public virtual string sheet_no
        {
            get { return _sheetno; }
            set { _sheetno = value; }
        }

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

        public virtual string unit_no
        {
            get { return _unitno; }
            set { _unitno = value; }
        }

        /// <summary>
        /// unit_factor defaults to 0 and does not scale the price here.
        /// </summary>
        public virtual decimal unit_factor
        {
            get { return _unitfactor; }
            set { _unitfactor = value; }
        }

        public virtual decimal actural_price
        {
            get { return _acturalprice; }
            set { _acturalprice = value; }
        }

        public virtual decimal actural_qty
        {
            get { return _actualqty; }
            set { _actualqty = value; }
        }

        public virtual decimal sub_amt
        {
            get { return _subamt; }
            set { _subamt = value; }
        }

        #endregion
    }

    #endregion
}
