/*
 * Header of a cancel sales order holding sheet, branch and customer numbers, operator and date,
 * order person, total amount, three string flags and a memo, each forwarded by a virtual property.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CotCancelSalesOrderMaster

    /// <summary>
    /// CotCancelSalesOrderMaster object for NHibernate mapped table 'cot_CancelSalesOrderMaster'.
    /// </summary>
    public class CotCancelSalesOrderMaster
    {
        #region Member Variables

        protected string _sheetno;
        protected string _branchno;
        protected string _custno;
        protected string _operid;
        /// <summary>
        /// Non-nullable, so an unset oper_date reads as DateTime.MinValue.
        /// </summary>
        protected DateTime _operdate;
        protected string _orderman;
        /// <summary>
        /// total_amt is not summed from detail rows here; it stays 0 until assigned.
        /// </summary>
        protected Decimal _totalamt;
        /// <summary>
        /// approve_flag, from_server_flag and up_flag are free strings; no setter restricts them or
        /// keeps them in step.
        /// </summary>
        protected string _approveflag;
        protected string _fromserverflag;
        protected string _upflag;
        protected string _memo;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default.
        /// </summary>
        public CotCancelSalesOrderMaster() { }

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
        /// cust_no is held as text and is not checked against any client record.
        /// </summary>
        public virtual string cust_no
        {
            get { return _custno; }
            set { _custno = value; }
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

        public virtual string order_man
        {
            get { return _orderman; }
            set { _orderman = value; }
        }

        public virtual decimal total_amt
        {
            get { return _totalamt; }
            set { _totalamt = value; }
        }

        public virtual string approve_flag
        {
            get { return _approveflag; }
            set { _approveflag = value; }
        }

        public virtual string from_server_flag
        {
            get { return _fromserverflag; }
            set { _fromserverflag = value; }
        }

        public virtual string up_flag
        {
            get { return _upflag; }
            set { _upflag = value; }
        }

        /// <summary>
        /// memo accepts any text, including null.
        /// </summary>
        public virtual string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        #endregion
    }

    #endregion
}
