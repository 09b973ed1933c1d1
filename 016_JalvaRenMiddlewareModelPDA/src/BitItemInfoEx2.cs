namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemInfoEx2

    /// <summary>
    /// BitItemInfoEx2 object for NHibernate mapped table 'bit_itemInfo'.
    /// </summary>
    public class BitItemInfoEx2
    {
        #region Constructors

        public BitItemInfoEx2() { }
        #endregion

        #region Public Properties

        /// <summary>
        /// This holds only the barcode.
        /// </summary>
        public string item_subno { set; get; }

        #endregion
    }

    #endregion
}
