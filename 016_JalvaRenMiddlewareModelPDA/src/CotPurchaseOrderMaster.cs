/*
 * Header of a purchase order with sheet, branch and supplier numbers, order person, operator and
 * date, total amount and status, each a virtual pass-through.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CotPurchaseOrderMaster

    /// <summary>
    /// CotPurchaseOrderMaster object for NHibernate mapped table 'cot_PurchaseOrderMaster'.
    /// </summary>
    public class CotPurchaseOrderMaster
    {
        #region Member Variables

        protected string _sheetno;
        protected string _branchno;
        protected string _supno;
        protected string _orderman;
        protected string _operid;
        /// <summary>
        /// Non-nullable DateTime, defaulting to DateTime.MinValue when unset.
        /// </summary>
        protected DateTime _operdate;
        /// <summary>
        /// total_amt is stored as given; it is not summed from CotPurchaseOrderDetail rows here.
        /// </summary>
        protected Decimal _totalamt;
        /// <summary>
        /// order_status is a free string, so its states are not fixed by this type.
        /// </summary>
        protected string _orderstatus;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves strings null, the total at 0 and the date at DateTime.MinValue.
        /// </summary>
        public CotPurchaseOrderMaster() { }

        #endregion

        #region Public Properties

        public virtual string sheet_no
        {
            get { return _sheetno; }
            set { _sheetno = value; }
        }

        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        /// <summary>
        /// sup_no is text only; no supplier lookup happens here.
        /// </summary>
        public virtual string sup_no
        {
            get { return _supno; }
            set { _supno = value; }
        }

        public virtual string order_man
        {
            get { return _orderman; }
            set { _orderman = value; }
        }

        public virtual string oper_id
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual DateTime oper_date
        {
            get { return _operdate; }
            set { _operdate = value; }
        }

        public virtual decimal total_amt
        {
            get { return _totalamt; }
            set { _totalamt = value; }
        }

        public virtual string order_status
        {
            get { return _orderstatus; }
            set { _orderstatus = value; }
        }

        #endregion
    }

    #endregion
}
