/*
 * Holds one bill header as mutable properties, each a plain get and set over a private field, with
 * no checks and no values derived from others. It carries identity (BillNo, FlowId, CustId),
 * branch and table, the people who created, discounted, served, settled, unsettled or refunded the
 * bill, money amounts and rates as decimals, and three flags as bools. BillNo is the property it
 * shares with the foodbills and foodbills0 line models. Nothing in the class keeps its flags in
 * step with the matching times, people or reasons, so callers must set each of them themselves.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// A new instance starts with null strings, zero amounts and rates, false flags and
    /// DateTime.MinValue dates, so an unset amount cannot be told apart from a real zero.
    /// </summary>
    public class foodbill0
	{
        /// <summary>
        /// Fields follow the property order; the later ones such as _refundMan and _unSettleDate
        /// use camel case while the earlier ones are all lower case, which matters when searching
        /// for a backing field.
        /// </summary>
        private string _billno;
        /// <summary>
        /// _flowid is a long while _custid is an int, so FlowId accepts values beyond the int range
        /// that CustId is held to.
        /// </summary>
        private long _flowid;
        private int _custid;
        /// <summary>
        /// _unsettleflag and _settleflag are separate bools, so both can be true or both false at
        /// once; no setter looks at the other flag.
        /// </summary>
        private bool _unsettleflag;
        private bool _settleflag;
        private string _branchno;
        private string _branchname;
        private string _createman;
        private string _createmanname;
        private string _discountman;
        private string _discountmanname;
        private string _discurreason;
        private string _disfullreason;
        private string _serman;
        private string _settleman;
        private string _settlemanname;
        private string _tableno;
        private string _tablename;
        private string _unsettleman;
        private string _unsettlemanname;
        private string _vipno;
        private string _vipname;
        /// <summary>
        /// These three DateTime fields are not nullable, so a bill whose SettleTime was never set
        /// reports DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _businessdate;
        private DateTime _createtime;
        private DateTime _settletime;
        /// <summary>
        /// _status is a free string; this class defines no set of allowed values.
        /// </summary>
        private string _status;
        /// <summary>
        /// _guestnum is an int that reads 0 when no guest count was assigned.
        /// </summary>
        private int _guestnum;
        /// <summary>
        /// The amounts below are stored independently; none is computed from another here, so each
        /// one the caller needs must be assigned.
        /// </summary>
        private decimal _disamt;
        private decimal _discuramt;
        private decimal _disfullamt;
        /// <summary>
        /// The rates are stored as given; this class does not fix whether a rate is a fraction or a
        /// percentage.
        /// </summary>
        private decimal _disrate;
        private decimal _discurrate;
        private decimal _eraseamt;
        private decimal _saleamt;
        private decimal _oughtamt;
        private decimal _payamt;
        private decimal _presentamt;
        private decimal _roundamt;
        /// <summary>
        /// _ordertype is a string, not an enum, so any text is accepted.
        /// </summary>
        private string _ordertype;
        /// <summary>
        /// _refundflag is a bool kept apart from the string _refundid; setting one leaves the other
        /// unchanged.
        /// </summary>
        private bool _refundflag;
        private string _refundid;
        private string _refundMan;
        private string _refundManName;
        private string _freeReason;
        /// <summary>
        /// _unSettleDate is a separate DateTime from _settletime and also defaults to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _unSettleDate;
        private string _unSettleReason;
        private string _refundReason;
        private string _curDiscountMan;
        private string _curDiscountManName;
        /// <summary>
        /// BillNo is a string, and a property of the same name appears on foodbills and foodbills0.
        /// </summary>
        public string BillNo
        {
            get { return _billno; }
            set { _billno = value; }
        }
        public long FlowId
        {
            get { return _flowid; }
            set { _flowid = value; }
        }
        public int CustId
        {
            get { return _custid; }
            set { _custid = value; }
        }
        /// <summary>
        /// UnsettleFlag and SettleFlag are read and written independently of each other.
        /// </summary>
        public bool UnsettleFlag
        {
            get { return _unsettleflag; }
            set { _unsettleflag = value; }
        }
        public bool SettleFlag
        {
            get { return _settleflag; }
            set { _settleflag = value; }
        }
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        public string BranchName
        {
            get { return _branchname; }
            set { _branchname = value; }
        }
        public string CreateMan
        {
            get { return _createman; }
            set { _createman = value; }
        }
        public string CreateManName
        {
            get { return _createmanname; }
            set { _createmanname = value; }
        }
        public string DiscountMan
        {
            get { return _discountman; }
            set { _discountman = value; }
        }
        public string DiscountManName
        {
            get { return _discountmanname; }
            set { _discountmanname = value; }
        }
        public string DisCurReason
        {
            get { return _discurreason; }
            set { _discurreason = value; }
        }
        public string DisFullReason
        {
            get { return _disfullreason; }
            set { _disfullreason = value; }
        }
        /// <summary>
        /// Serman has no matching name property, unlike CreateMan, DiscountMan, SettleMan,
        /// UnSettleMan, RefundMan and CurDiscountMan.
        /// </summary>
        public string Serman
        {
            get { return _serman; }
            set { _serman = value; }
        }
        public string SettleMan
        {
            get { return _settleman; }
            set { _settleman = value; }
        }
        public string SettleManName
        {
            get { return _settlemanname; }
            set { _settlemanname = value; }
        }
        public string TableNo
        {
            get { return _tableno; }
            set { _tableno = value; }
        }
        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
        public string UnSettleMan
        {
            get { return _unsettleman; }
            set { _unsettleman = value; }
        }
        public string UnSettleManName
        {
            get { return _unsettlemanname; }
            set { _unsettlemanname = value; }
        }
        public string VipNo
        {
            get { return _vipno; }
            set { _vipno = value; }
        }
        public string VipName
        {
            get { return _vipname; }
            set { _vipname = value; }
        }
        /// <summary>
        /// BusinessDate, CreateTime and SettleTime return DateTime.MinValue until they are
        /// assigned.
        /// </summary>
        public DateTime BusinessDate
        {
            get { return _businessdate; }
            set { _businessdate = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public DateTime SettleTime
        {
            get { return _settletime; }
            set { _settletime = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public int GuestNum
        {
            get { return _guestnum; }
            set { _guestnum = value; }
        }
        /// <summary>
        /// DisAmt, DisCurAmt and DisFullAmt are separate stored amounts; DisAmt is not summed from
        /// the other two here.
        /// </summary>
        public decimal DisAmt
        {
            get { return _disamt; }
            set { _disamt = value; }
        }
        public decimal DisCurAmt
        {
            get { return _discuramt; }
            set { _discuramt = value; }
        }
        public decimal DisFullAmt
        {
            get { return _disfullamt; }
            set { _disfullamt = value; }
        }
        /// <summary>
        /// Changing DisRate or DisCurRate updates no amount; the rate and amount properties do not
        /// affect each other.
        /// </summary>
        public decimal DisRate
        {
            get { return _disrate; }
            set { _disrate = value; }
        }
        public decimal DisCurRate
        {
            get { return _discurrate; }
            set { _discurrate = value; }
        }
        /// <summary>
        /// EraseAmt and RoundAmt are stored as given; changing them leaves PayAmt and OughtAmt
        /// untouched.
        /// </summary>
        public decimal EraseAmt
        {
            get { return _eraseamt; }
            set { _eraseamt = value; }
        }
        /// <summary>
        /// SaleAmt, OughtAmt, PayAmt and PresentAmt read back exactly what was last assigned, or 0
        /// if nothing was.
        /// </summary>
        public decimal SaleAmt
        {
            get { return _saleamt; }
            set { _saleamt = value; }
        }
        public decimal OughtAmt
        {
            get { return _oughtamt; }
            set { _oughtamt = value; }
        }
        public decimal PayAmt
        {
            get { return _payamt; }
            set { _payamt = value; }
        }
        public decimal PresentAmt
        {
            get { return _presentamt; }
            set { _presentamt = value; }
        }
        public decimal RoundAmt
        {
            get { return _roundamt; }
            set { _roundamt = value; }
        }
        public string OrderType
        {
            get { return _ordertype; }
            set { _ordertype = value; }
        }
        /// <summary>
        /// RefundFlag can be true while RefundId, RefundMan and RefundReason stay null, since
        /// nothing links them.
        /// </summary>
        public bool RefundFlag
        {
            get { return _refundflag; }
            set { _refundflag = value; }
        }
        /// <summary>
        /// From here on each property is written with expanded get and set blocks, but it behaves
        /// the same as the compact ones above.
        /// </summary>
        public string RefundId
        {
            get
            {
                return _refundid;
            }

            set
            {
                _refundid = value;
            }
        }

        public string RefundMan
        {
            get
            {
                return _refundMan;
            }

            set
            {
                _refundMan = value;
            }
        }

        public string RefundManName
        {
            get
            {
                return _refundManName;
            }

            set
            {
                _refundManName = value;
            }
        }

        public string FreeReason
        {
            get
            {
                return _freeReason;
            }

            set
            {
                _freeReason = value;
            }
        }

        /// <summary>
        /// UnSettleDate is linked to UnSettleReason and UnSettleMan only by name; nothing keeps
        /// them in step.
        /// </summary>
        public DateTime UnSettleDate
        {
            get
            {
                return _unSettleDate;
            }

            set
            {
                _unSettleDate = value;
            }
        }

        public string UnSettleReason
        {
            get
            {
                return _unSettleReason;
            }

            set
            {
                _unSettleReason = value;
            }
        }

        public string RefundReason
        {
            get
            {
                return _refundReason;
            }

            set
            {
                _refundReason = value;
            }
        }

        /// <summary>
        /// CurDiscountMan and CurDiscountManName are a second, separately stored pair beside
        /// DiscountMan and DiscountManName.
        /// </summary>
        public string CurDiscountMan
        {
            get
            {
                return _curDiscountMan;
            }

            set
            {
                _curDiscountMan = value;
            }
        }

        public string CurDiscountManName
        {
            get
            {
                return _curDiscountManName;
            }

            set
            {
                _curDiscountManName = value;
            }
        }
    }
}
