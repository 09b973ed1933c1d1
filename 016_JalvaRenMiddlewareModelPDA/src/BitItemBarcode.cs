/*
 * Maps an item number to one barcode number through two virtual pass-through properties. Both
 * strings are null until set, and neither is checked.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemBarcode

    /// <summary>
    /// BitItemBarcode object for NHibernate mapped table 'bit_itemBarcode'.
    /// </summary>
    public class BitItemBarcode
    {
        #region Member Variables

        protected string _itemno;
        /// <summary>
        /// Nothing here prevents the same item_subno from being paired with more than one item_no.
        /// </summary>
        protected string _itemsubno;

        #endregion

        #region Constructors

        public BitItemBarcode() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public virtual string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        #endregion
    }

    #endregion
}
