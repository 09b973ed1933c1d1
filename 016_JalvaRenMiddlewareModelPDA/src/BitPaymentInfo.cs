/*
 * Payment method record with a code, a display name and a flag, all strings forwarded unchanged by
 * virtual properties.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitPaymentInfo

    /// <summary>
    /// BitPaymentInfo object for NHibernate mapped table 'bit_paymentInfo'.
    /// </summary>
    public class BitPaymentInfo
    {
        #region Member Variables

        protected string _payway;
        protected string _payname;
        /// <summary>
        /// pay_flag is free text, so its permitted values are not fixed here.
        /// </summary>
        protected string _payflag;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all three strings null.
        /// </summary>
        public BitPaymentInfo() { }

        #endregion

        #region Public Properties

        public virtual string pay_way
        {
            get { return _payway; }
            set { _payway = value; }
        }

        /// <summary>
        /// pay_name is stored as given, empty or null included.
        /// </summary>
        public virtual string pay_name
        {
            get { return _payname; }
            set { _payname = value; }
        }

        public virtual string pay_flag
        {
            get { return _payflag; }
            set { _payflag = value; }
        }

        #endregion
    }

    #endregion
}
