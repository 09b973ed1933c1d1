namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemSup4

    /// <summary>
    /// BitItemSup object for NHibernate mapped table 'bit_itemSup'.
    /// </summary>
    public class BitItemSup4
    {
        #region Constructors

        public BitItemSup4() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// The supplier id is an int here, while the other supplier classes use a string code.
        /// </summary>
        public virtual int sup_id { get; set; }
        #endregion
    }

    #endregion
}
