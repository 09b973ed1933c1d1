/*
 * Branch warehouse record in which every property is a virtual pass-through to a protected field,
 * with no validation. The flags are kept as strings, so their allowed values are not fixed by this
 * type.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region BitBranchWarehouse

    /// <summary>
    /// BitBranchWarehouse object for NHibernate mapped table 'bit_branchWarehouse'.
    /// </summary>
    public class BitBranchWarehouse
    {
        #region Member Variables

        protected string _branchno;
        /// <summary>
        /// A short, so line_id holds values only up to 32767; wider numbers must be narrowed before
        /// assignment.
        /// </summary>
        protected short _lineid;
        protected string _whno;
        protected string _whname;
        /// <summary>
        /// used, def, fgift, freturn and fsystem are free strings, and null, empty and any other
        /// text are all accepted and stored unchanged.
        /// </summary>
        protected string _used;
        protected string _def;
        protected string _fgift;
        protected string _freturn;
        protected string _fsystem;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves line_id at 0 and every string null until set.
        /// </summary>
        public BitBranchWarehouse() { }

        #endregion

        #region Public Properties

        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public virtual short line_id
        {
            get { return _lineid; }
            set { _lineid = value; }
        }

        public virtual string wh_no
        {
            get { return _whno; }
            set { _whno = value; }
        }

        public virtual string wh_name
        {
            get { return _whname; }
            set { _whname = value; }
        }

        public virtual string used
        {
            get { return _used; }
            set { _used = value; }
        }

        public virtual string def
        {
            get { return _def; }
            set { _def = value; }
        }

        public virtual string fgift
        {
            get { return _fgift; }
            set { _fgift = value; }
        }

        public virtual string freturn
        {
            get { return _freturn; }
            set { _freturn = value; }
        }

        public virtual string fsystem
        {
            get { return _fsystem; }
            set { _fsystem = value; }
        }

        #endregion
    }

    #endregion
}
