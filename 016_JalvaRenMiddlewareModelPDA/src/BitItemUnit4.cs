/*
 * Reduced unit record holding just a barcode and its unit factor, each behind a virtual
 * pass-through property.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemUnit4

    /// <summary>
    /// BitItem object for NHibernate mapped table 'bit_itemUnit'.
    /// </summary>
    public class BitItemUnit4
    {
        #region Member Variables

        protected string _itemsubno;
        /// <summary>
        /// A decimal defaulting to 0, so an unset factor reads as 0, not 1.
        /// </summary>
        protected decimal _unitfactor;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves item_subno null.
        /// </summary>
        public BitItemUnit4() { }

        #endregion

        #region Public Properties

        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        public virtual decimal unit_factor
        {
            get { return _unitfactor; }
            set { _unitfactor = value; }
        }


        #endregion
    }

    #endregion
}
