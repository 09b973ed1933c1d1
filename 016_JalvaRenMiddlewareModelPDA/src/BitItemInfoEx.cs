/*
 * Item extension values for one barcode: flags, a minimum sale price, class, size and two boolean
 * switches. All are plain auto-properties that default to null, 0 or false.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemInfoEx

    /// <summary>
    /// BitItemInfoEx object for NHibernate mapped table 'bit_itemInfo'.
    /// </summary>
    public class BitItemInfoEx
    {
        #region Constructors

        public BitItemInfoEx() { }

        #endregion

        #region Public Properties

        public  string item_subno { set; get; }

        public string sx_flag { set; get; }

        /// <summary>
        /// A bool next to the string sx_flag; neither property sets the other, so the two can
        /// disagree.
        /// </summary>
        public bool sx_type { set; get; }

        public string lifecycle_flag { set; get; }

        public decimal min_saleprice { set; get; }

        public string use_flag { set; get; }

        public string item_clsno { set; get; }

        public string item_size { set; get; }

        public bool enable_possale { set; get; }
        public string custgiving_flag { get; set; }
        #endregion
    }

    #endregion
}
