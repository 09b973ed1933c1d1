/*
 * Item-supplier row like BitItemSup, but with non-virtual properties and the purchase price held
 * as a string.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region ItemSup
    public class ItemSup
    {
        #region Member Variables

        protected string _itemno;
        protected string _itemsubno;
        protected string _supno;
        protected string _branchno;
        /// <summary>
        /// A string, so any text, including an empty or non-numeric value, is accepted; converting
        /// to the decimal price in BitItemSup needs parsing.
        /// </summary>
        protected string _purchaseprice;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all five strings null.
        /// </summary>
        public ItemSup() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// None of these properties is virtual, so a subclass cannot override them.
        /// </summary>
        public string item_no
        {
            get { return _itemno; }
            set { _itemno = value; }
        }

        public string item_subno
        {
            get { return _itemsubno; }
            set { _itemsubno = value; }
        }

        public string sup_no
        {
            get { return _supno; }
            set { _supno = value; }
        }

        public string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public string purchase_price
        {
            get { return _purchaseprice; }
            set { _purchaseprice = value; }
        }

        #endregion

    }
    #endregion
}
