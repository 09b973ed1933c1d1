/*
 * Header row of a sheet. It holds a number, a branch number and name, a name, two int flags with a
 * text state, a date-time kept as text, a type, five remarks and three quantities. Every property
 * forwards to its protected field without conversion, so strings default to null and the ints and
 * decimals to 0.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitFhMaster

    /// <summary>
    /// BitFhMaster object for NHibernate mapped table 'Bit_FhMaster'.
    /// </summary>
    public class BitFhMaster
    {
        #region Member Variables

        protected string _fsheetno;
        protected string _fbrhnumber;
        protected string _fbrhname;
        protected string _fname;
        /// <summary>
        /// An int flag beside its own string state field; the two stay in step only if callers set
        /// both, since neither setter touches the other.
        /// </summary>
        protected int _faveflag;
        protected string _faveflagstate;
        protected int _fupflag;
        /// <summary>
        /// Kept as a string rather than a DateTime, so no format is enforced and an empty or
        /// malformed value is stored as given.
        /// </summary>
        protected string _fdatetiem;
        protected string _ftype;
        protected string _fremark;
        protected string _fremark1;
        protected string _fremark2;
        protected string _fremark3;
        /// <summary>
        /// The fourth remark is an int here, unlike the Decimal fourth remark in BitFhDetail, so
        /// values moved between the two need conversion.
        /// </summary>
        protected int _fremark4;
        /// <summary>
        /// Three separate quantity totals; nothing here sums them from detail rows, so they stay 0
        /// until assigned.
        /// </summary>
        protected Decimal _fqty1;
        protected Decimal _fqty2;
        protected Decimal _fqty3;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all seventeen fields at their defaults.
        /// </summary>
        public BitFhMaster() { }

        #endregion

        #region Public Properties

        public virtual string F_Sheetno
        {
            get { return _fsheetno; }
            set { _fsheetno = value; }
        }

        public virtual string F_BrhNumber
        {
            get { return _fbrhnumber; }
            set { _fbrhnumber = value; }
        }

        public virtual string F_BrhName
        {
            get { return _fbrhname; }
            set { _fbrhname = value; }
        }

        public virtual string F_Name
        {
            get { return _fname; }
            set { _fname = value; }
        }

        public virtual int F_Aveflag
        {
            get { return _faveflag; }
            set { _faveflag = value; }
        }

        public virtual string F_AveflagState
        {
            get { return _faveflagstate; }
            set { _faveflagstate = value; }
        }

        public virtual int F_Up_flag
        {
            get { return _fupflag; }
            set { _fupflag = value; }
        }

        public virtual string F_datetiem
        {
            get { return _fdatetiem; }
            set { _fdatetiem = value; }
        }

        public virtual string F_type
        {
            get { return _ftype; }
            set { _ftype = value; }
        }

        public virtual string F_remark
        {
            get { return _fremark; }
            set { _fremark = value; }
        }

        public virtual string F_remark1
        {
            get { return _fremark1; }
            set { _fremark1 = value; }
        }

        public virtual string F_remark2
        {
            get { return _fremark2; }
            set { _fremark2 = value; }
        }

        public virtual string F_remark3
        {
            get { return _fremark3; }
            set { _fremark3 = value; }
        }

        public virtual int F_remark4
        {
            get { return _fremark4; }
            set { _fremark4 = value; }
        }

        public virtual Decimal F_Qty1
        {
            get { return _fqty1; }
            set { _fqty1 = value; }
        }

        public virtual Decimal F_Qty2
        {
            get { return _fqty2; }
            set { _fqty2 = value; }
        }

        public virtual Decimal F_Qty3
        {
            get { return _fqty3; }
            set { _fqty3 = value; }
        }
        #endregion
    }

    #endregion
}
