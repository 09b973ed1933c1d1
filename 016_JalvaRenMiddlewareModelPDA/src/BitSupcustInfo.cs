/*
 * Record with a number, a name and a py_str value, all strings behind virtual pass-through
 * properties.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitSupcustInfo

    /// <summary>
    /// BitSupcustInfo object for NHibernate mapped table 'bit_supcustInfo'.
    /// </summary>
    public class BitSupcustInfo
    {
        #region Member Variables

        protected string _supcustno;
        protected string _supname;
        /// <summary>
        /// py_str is stored as given; nothing here derives it from sup_name.
        /// </summary>
        protected string _pystr;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all three strings null.
        /// </summary>
        public BitSupcustInfo() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Shares the member names supcust_no, sup_name and py_str with BitClientInfo but has no
        /// type relation to it.
        /// </summary>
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

        public virtual string py_str
        {
            get { return _pystr; }
            set { _pystr = value; }
        }

        #endregion
    }

    #endregion
}
