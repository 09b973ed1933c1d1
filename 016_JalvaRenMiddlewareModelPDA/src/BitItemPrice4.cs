/*
 * Holds three member-specific prices as decimals, each behind a virtual pass-through property,
 * with no link to an item or branch inside this type.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemPrice4

    /// <summary>
    /// BitItemPrice object for NHibernate mapped table 'bit_itemPrice'.
    /// </summary>
    public class BitItemPrice4
    {
        #region Member Variables
        /// <summary>
        /// Each defaults to 0, so an unset price and a price of 0 look the same.
        /// </summary>
        protected decimal _vip_price1;// 会员指定价_1
        protected decimal _vip_price2;// 会员指定价_2
        protected decimal _vip_price3;// 会员指定价_3
        #endregion
        #region Constructors

        /// <summary>
        /// Leaves all three prices at 0.
        /// </summary>
        public BitItemPrice4() { }

        #endregion

        #region Public Properties

        public virtual decimal vip_price1
        {
            get { return _vip_price1; }
            set { _vip_price1 = value; }
        }

        public virtual decimal vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }

        public virtual decimal vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }

        #endregion
    }

    #endregion
}
