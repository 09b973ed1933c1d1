/*
 * Branch record whose public properties each read and write one protected backing field, so a
 * subclass can also reach the raw fields directly. Strings start as null and the price discount as
 * 0 until assigned, and no setter checks or converts its value.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitBranchInfo

    /// <summary>
    /// BitBranchInfo object for NHibernate mapped table 'bit_branchInfo'.
    /// </summary>
    public class BitBranchInfo
    {
        #region Member Variables

        protected string _branchno;
        protected string _branchname;
        protected string _branchman;
        protected string _address;
        protected string _branchtel;
        protected string _displayflag;
        protected string _property;
        protected string _upbranchno;
        protected string _logbranch;
        protected string _findex;
        /// <summary>
        /// Decimal is the System name for decimal, so this defaults to 0; nothing here bounds its
        /// range, so a discount of 0 and one of 1.5 are stored alike.
        /// </summary>
        protected Decimal _pricediscount;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its type default: null strings and a 0 discount.
        /// </summary>
        public BitBranchInfo() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each virtual property below reads and writes only its own field, so a subclass that
        /// overrides one decides alone whether the field is still updated.
        /// </summary>
        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public virtual string branch_name
        {
            get { return _branchname; }
            set { _branchname = value; }
        }

        public virtual string branch_man
        {
            get { return _branchman; }
            set { _branchman = value; }
        }

        public virtual string address
        {
            get { return _address; }
            set { _address = value; }
        }

        public virtual string branch_tel
        {
            get { return _branchtel; }
            set { _branchtel = value; }
        }

        public virtual string display_flag
        {
            get { return _displayflag; }
            set { _displayflag = value; }
        }

        public virtual string property
        {
            get { return _property; }
            set { _property = value; }
        }

        public virtual string up_branchno
        {
            get { return _upbranchno; }
            set { _upbranchno = value; }
        }

        public virtual string log_branch
        {
            get { return _logbranch; }
            set { _logbranch = value; }
        }

        public virtual string findex
        {
            get { return _findex; }
            set { _findex = value; }
        }

        /// <summary>
        /// 价格折扣
        /// </summary>
        public decimal pricediscount
        {
            // Unlike the other properties, this one is not virtual, so a derived class cannot
            // override it.
            get { return _pricediscount; }
            set { _pricediscount = value; }
        }

        #endregion
    }

    #endregion
}
