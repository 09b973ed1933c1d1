/*
 * Registration record of eleven strings covering user name, contact data, customer, application
 * and authorisation keys, and organisation and customer names, each behind a non-virtual
 * pass-through property.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region PosTWsUserRegedit

    /// <summary>
    /// PosTWsUserRegedit object for NHibernate mapped table 'Pos_TWs_userRegedit'.
    /// </summary>
    public class PosTWsUserRegedit
    {
        #region Member Variables

        protected string _username;
        protected string _dogid;
        protected string _linkman;
        protected string _linkmantel;
        protected string _emaile;
        /// <summary>
        /// CustID is a string here, while other types such as CustImgSetting hold the customer id
        /// as an int, so values need conversion between them.
        /// </summary>
        protected string _custid;
        protected string _appid;
        /// <summary>
        /// AppKey and CustAuthKey are plain strings that this type stores as given, with no masking
        /// or encoding.
        /// </summary>
        protected string _appkey;
        protected string _custauthkey;
        protected string _organname;
        protected string _custname;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every string null.
        /// </summary>
        public PosTWsUserRegedit() { }

        #endregion

        #region Public Properties

        public string User_name
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Dog_id
        {
            get { return _dogid; }
            set { _dogid = value; }
        }

        public string Linkman
        {
            get { return _linkman; }
            set { _linkman = value; }
        }

        /// <summary>
        /// Linkman_tel is text, so leading zeros and separators are preserved.
        /// </summary>
        public string Linkman_tel
        {
            get { return _linkmantel; }
            set { _linkmantel = value; }
        }

        /// <summary>
        /// E_maile is stored as given; no address format is checked.
        /// </summary>
        public string E_maile
        {
            get { return _emaile; }
            set { _emaile = value; }
        }

        public string CustID
        {
            get { return _custid; }
            set { _custid = value; }
        }

        public string AppID
        {
            get { return _appid; }
            set { _appid = value; }
        }

        public string AppKey
        {
            get { return _appkey; }
            set { _appkey = value; }
        }

        public string CustAuthKey
        {
            get { return _custauthkey; }
            set { _custauthkey = value; }
        }

        public string Organname
        {
            get { return _organname; }
            set { _organname = value; }
        }

        public string CustName
        {
            get { return _custname; }
            set { _custname = value; }
        }

        #endregion
    }

    #endregion
}
