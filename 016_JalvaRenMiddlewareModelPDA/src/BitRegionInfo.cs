/*
 * Region record pairing a region code with its name through two virtual pass-through properties.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitRegionInfo

    /// <summary>
    /// BitRegionInfo object for NHibernate mapped table 'bit_regionInfo'.
    /// </summary>
    public class BitRegionInfo
    {
        #region Member Variables

        protected string _regionno;
        /// <summary>
        /// Nothing in this type stops two regions from sharing a name or a code.
        /// </summary>
        protected string _regionname;

        #endregion

        #region Constructors

        /// <summary>
        /// Both strings start as null.
        /// </summary>
        public BitRegionInfo() { }

        #endregion

        #region Public Properties

        public virtual string region_no
        {
            get { return _regionno; }
            set { _regionno = value; }
        }

        public virtual string region_name
        {
            get { return _regionname; }
            set { _regionname = value; }
        }

        #endregion
    }

    #endregion
}
