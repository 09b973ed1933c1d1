/*
 * Same members as BitItemInfoEx plus an item id and a brand, in an unrelated type. All are
 * auto-properties that default to null, 0 or false.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemInfoEx1

    public class BitItemInfoEx1
    {
        #region Constructors

        public BitItemInfoEx1() { }

        #endregion

        #region Public Properties

        public string item_subno { set; get; }

        public string sx_flag { set; get; }

        public bool sx_type { set; get; }

        public string lifecycle_flag { set; get; }

        public decimal min_saleprice { set; get; }

        public string use_flag { set; get; }

        public string item_clsno { set; get; }

        public string item_size { set; get; }

        public bool enable_possale { set; get; }
        public string custgiving_flag { get; set; }

        public virtual int item_id { set; get; }

        /// <summary>
        /// An int here, while the other item types hold item_brand as a string, so brand values
        /// need conversion between them.
        /// </summary>
        public int item_brand { get; set; }

        #endregion
    }

    #endregion
}
