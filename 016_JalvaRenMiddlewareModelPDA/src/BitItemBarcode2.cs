/*
 * Same item and barcode pair as BitItemBarcode, in its own type, and used as the element of
 * BitItemBarcode3's paged list. Both properties forward to protected fields and start as null.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemBarcode2

    /// <summary>
    /// 條碼業務查詢實體
    /// </summary>
    public class BitItemBarcode2
    {
        #region Member Variables

        protected string _item_no;
        protected string _item_subno;

        #endregion

        #region Constructors

        public BitItemBarcode2() { }

        #endregion

        #region Public Properties

        public virtual string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public virtual string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        #endregion
    }

    #endregion
}
