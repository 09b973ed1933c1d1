/*
 * Line row of a cancel sales ticket. It holds flow id, sheet and item numbers, unit and factor,
 * original and actual price and quantity, a subtotal, the old flow id, a gift quantity and a
 * source quantity. Properties forward to protected fields without conversion, so amounts start at
 * 0 and text at null.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CanceltSalesTicketDetail

    /// <summary>
    /// CanceltSalesTicketDetail object for NHibernate mapped table 'cot_CancelSalesTicketDetail'.
    /// </summary>
    public class CanceltSalesTicketDetail
    {
        #region Member Variables

        /// <summary>
        /// A decimal flow id, while old_flowId is a string, so comparing the two needs a
        /// conversion.
        /// </summary>
        protected Decimal _flowid;
        protected string _sheetno;
        protected string _itemno;
        protected string _itemsubno;
        protected string _unitno;
        protected Decimal _unitfactor;
        /// <summary>
        /// Original and actual price and quantity are stored side by side; nothing here derives the
        /// actual values from the original ones.
        /// </summary>
        protected Decimal _originalprice;
        protected Decimal _originalqty;
        protected Decimal _actualprice;
        protected Decimal _actualqty;
        /// <summary>
        /// Not computed: with actual_price 2.5 and actual_qty 4, sub_amt stays 0 until it is set to
        /// 10.
        /// </summary>
        protected Decimal _subamt;
        protected string _oldflowId;
        /// <summary>
        /// Backs presentcount; the field and property names differ, so search for both when
        /// renaming.
        /// </summary>
        protected decimal _precentcount;
        protected decimal _qty;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default until set.
        /// </summary>
        public CanceltSalesTicketDetail() { }

        #endregion

        #region Public Properties

        public virtual Decimal flow_id
        {
            get { return _flowid; }
            set { _flowid = value; }
        }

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

        public virtual decimal unit_factor
        {
            get { return _unitfactor; }
            set { _unitfactor = value; }
        }

        public virtual decimal original_price
        {
            get { return _originalprice; }
            set { _originalprice = value; }
        }

        public virtual decimal original_qty
        {
            get { return _originalqty; }
            set { _originalqty = value; }
        }

        public virtual decimal actual_price
        {
            get { return _actualprice; }
            set { _actualprice = value; }
        }

        public virtual decimal actual_qty
        {
            get { return _actualqty; }
            set { _actualqty = value; }
        }

        public virtual decimal sub_amt
        {
            get { return _subamt; }
            set { _subamt = value; }
        }

        public virtual string old_flowId
        {
            get { return _oldflowId; }
            set { _oldflowId = value; }
        }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal presentcount
        {
            get { return _precentcount; }
            set { _precentcount = value; }
        }
        /// <summary>
        /// 原单数量
        /// </summary>
        public virtual decimal qty
        {
            // qty is a separate decimal from original_qty and actual_qty, and no setter keeps the
            // three consistent.
            get { return _qty; }
            set { _qty = value; }
        }
        #endregion
    }

    #endregion
}
