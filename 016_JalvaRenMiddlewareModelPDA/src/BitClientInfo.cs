/*
 * Client record made of one protected field per virtual pass-through property; values pass in and
 * out unchanged. Strings default to null and the price discount to 0.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitClientInfo

    /// <summary>
    /// BitClientInfo object for NHibernate mapped table 'bit_clientInfo'.
    /// </summary>
    public class BitClientInfo
    {
        #region Member Variables

        protected string _supcustno;
        protected string _supname;
        /// <summary>
        /// The price class is held as a string and its discount as a separate decimal, and the type
        /// neither links nor checks the two.
        /// </summary>
        protected string _pifapriceclass;
        /// <summary>
        /// Defaults to 0, which cannot be told apart from an explicit discount of 0 because the
        /// field is not nullable.
        /// </summary>
        protected Decimal _pifapricediscount;
        protected string _orderman;
        protected string _supaddr;
        protected string _suptel;
        /// <summary>
        /// zip, tel and fax are strings, so leading zeros and any formatting survive exactly as
        /// given.
        /// </summary>
        protected string _zip;
        protected string _supfax;
        protected string _linkman;
        protected string _pystr;
        /// <summary>
        /// region_no matches the field of the same name in BitRegionInfo only by name; no reference
        /// between the two types exists.
        /// </summary>
        protected string _regionno;
        protected string _szstr;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all thirteen fields at their defaults.
        /// </summary>
        public BitClientInfo() { }

        #endregion

        #region Public Properties

        public virtual string supcust_no
        {
            get { return _supcustno; }
            set { _supcustno = value; }
        }

        public virtual string sup_name
        {
            get { return _supname; }
            set { _supname = value; }
        }

        public virtual string pifa_priceclass
        {
            get { return _pifapriceclass; }
            set { _pifapriceclass = value; }
        }

        public virtual decimal pifa_pricediscount
        {
            get { return _pifapricediscount; }
            set { _pifapricediscount = value; }
        }

        public virtual string order_man
        {
            get { return _orderman; }
            set { _orderman = value; }
        }

        public virtual string sup_addr
        {
            get { return _supaddr; }
            set { _supaddr = value; }
        }

        public virtual string sup_tel
        {
            get { return _suptel; }
            set { _suptel = value; }
        }

        public virtual string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }

        public virtual string sup_fax
        {
            get { return _supfax; }
            set { _supfax = value; }
        }

        public virtual string link_man
        {
            get { return _linkman; }
            set { _linkman = value; }
        }

        /// <summary>
        /// py_str and sz_str are stored as given; no code here derives them from sup_name.
        /// </summary>
        public virtual string py_str
        {
            get { return _pystr; }
            set { _pystr = value; }
        }

        public virtual string region_no
        {
            get { return _regionno; }
            set { _regionno = value; }
        }

        public virtual string sz_str
        {
            get { return _szstr; }
            set { _szstr = value; }
        }

        #endregion
    }

    #endregion
}
