/*
 * Server connection record holding type, server name, port, database name, customer name, link,
 * product number, branch and IP, all strings behind non-virtual pass-through properties.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region PosTWsSeverinfo

    /// <summary>
    /// PosTWsSeverinfo object for NHibernate mapped table 'Pos_TWs_severinfo'.
    /// </summary>
    public class PosTWsSeverinfo
    {
        #region Member Variables

        protected string _wytype;
        protected string _servername;
        /// <summary>
        /// Port is text, so a non-numeric or empty value is stored without error; anything that
        /// opens a connection must parse it.
        /// </summary>
        protected string _port;
        protected string _databasename;
        protected string _custname;
        protected string _linkurl;
        protected string _productno;
        protected string _branchno;
        protected string _branchname;
        /// <summary>
        /// ip is kept as text with no format check.
        /// </summary>
        protected string _ip;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all ten strings null.
        /// </summary>
        public PosTWsSeverinfo() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// These properties are not virtual, unlike those in the Bit and Cot types, so subclasses
        /// cannot override them.
        /// </summary>
        public string Wy_type
        {
            get { return _wytype; }
            set { _wytype = value; }
        }

        public string Server_name
        {
            get { return _servername; }
            set { _servername = value; }
        }

        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Database_name is stored exactly as assigned, empty or null included.
        /// </summary>
        public string Database_name
        {
            get { return _databasename; }
            set { _databasename = value; }
        }

        public string Cust_name
        {
            get { return _custname; }
            set { _custname = value; }
        }

        /// <summary>
        /// Link_url holds whatever text is assigned; no URL validation happens here.
        /// </summary>
        public string Link_url
        {
            get { return _linkurl; }
            set { _linkurl = value; }
        }

        public string Product_no
        {
            get { return _productno; }
            set { _productno = value; }
        }

        public string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public string branch_name
        {
            get { return _branchname; }
            set { _branchname = value; }
        }

        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        #endregion
    }

    #endregion
}
