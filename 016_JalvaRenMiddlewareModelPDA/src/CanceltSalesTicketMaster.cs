/*
 * Header of a cancel sales ticket. It holds sheet, branch, voucher and customer numbers, a
 * discount and three amounts, operator and approval data, an upload flag, a memo and an order
 * type. Each virtual property forwards to its protected field, so amounts default to 0, DateTime
 * fields to DateTime.MinValue and strings to null.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CanceltSalesTicketMaster

    /// <summary>
    /// CanceltSalesTicketMaster object for NHibernate mapped table 'cot_CancelSalesTicketMaster'.
    /// </summary>
    public class CanceltSalesTicketMaster
    {
        #region Member Variables

        protected string _sheetno;
        protected string _branchno;
        protected string _voucherno;
        protected string _custno;
        /// <summary>
        /// discount, real_amt, total_amt and paid_amt are independent decimals, and nothing here
        /// derives real_amt: a total of 100 with a discount of 10 leaves real_amt at 0 until set.
        /// </summary>
        protected Decimal _discount;
        protected Decimal _realamt;
        protected Decimal _totalamt;
        protected Decimal _paidamt;
        protected string _operid;
        /// <summary>
        /// A non-nullable DateTime, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        protected DateTime _operdate;
        protected string _saleman;
        protected string _approveoper;
        /// <summary>
        /// The same default applies to approve_date, so an unapproved ticket can be recognised only
        /// by the values callers store, not by null.
        /// </summary>
        protected DateTime _approvedate;
        /// <summary>
        /// approve_flag and up_flag are strings, so their states are not constrained by this type
        /// and can disagree with approve_date.
        /// </summary>
        protected string _approveflag;
        protected string _upflag;
        protected string _memo;
        protected string _orderType;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default.
        /// </summary>
        public CanceltSalesTicketMaster() { }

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

        public virtual string voucher_no
        {
            get { return _voucherno; }
            set { _voucherno = value; }
        }

        public virtual string cust_no
        {
            get { return _custno; }
            set { _custno = value; }
        }

        public virtual decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        public virtual decimal real_amt
        {
            get { return _realamt; }
            set { _realamt = value; }
        }

        public virtual decimal total_amt
        {
            get { return _totalamt; }
            set { _totalamt = value; }
        }

        public virtual decimal paid_amt
        {
            get { return _paidamt; }
            set { _paidamt = value; }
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

        public virtual string sale_man
        {
            get { return _saleman; }
            set { _saleman = value; }
        }

        public virtual string approve_oper
        {
            get { return _approveoper; }
            set { _approveoper = value; }
        }

        public virtual DateTime approve_date
        {
            get { return _approvedate; }
            set { _approvedate = value; }
        }

        public virtual string approve_flag
        {
            get { return _approveflag; }
            set { _approveflag = value; }
        }

        public virtual string up_flag
        {
            get { return _upflag; }
            set { _upflag = value; }
        }

        public virtual string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        /// <summary>
        /// orderType uses camel case, unlike the underscore names above, so mapping by member name
        /// must use this spelling.
        /// </summary>
        public virtual string orderType
        {
            get { return _orderType; }
            set { _orderType = value; }
        }
        #endregion
    }

    #endregion
}
