/*
 * Header of a transfer request holding a sheet number, branch_no and d_branch_no, operator and
 * date and a total amount, each a virtual pass-through.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region CotTransferRequestMaster

    /// <summary>
    /// CotTransferRequestMaster object for NHibernate mapped table 'cot_TransferRequestMaster'.
    /// </summary>
    public class CotTransferRequestMaster
    {
        #region Member Variables

        protected string _sheetno;
        protected string _branchno;
        /// <summary>
        /// d_branch_no is a second branch code beside branch_no, and nothing here stops the two
        /// from being equal.
        /// </summary>
        protected string _dbranchno;
        protected string _operid;
        /// <summary>
        /// Non-nullable DateTime, defaulting to DateTime.MinValue when unset.
        /// </summary>
        protected DateTime _operdate;
        /// <summary>
        /// total_amt is stored as given, not summed from detail rows.
        /// </summary>
        protected Decimal _totalamt;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves strings null, the total at 0 and the date at DateTime.MinValue.
        /// </summary>
        public CotTransferRequestMaster() { }

        #endregion

        #region Public Properties

        public virtual string sheet_no
        {
            get { return _sheetno; }
            set { _sheetno = value; }
        }

        public virtual string branch_no
        {
            get { return _branchno; }
            set { _branchno = value; }
        }

        public virtual string d_branch_no
        {
            get { return _dbranchno; }
            set { _dbranchno = value; }
        }

        public virtual string oper_id
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual DateTime oper_date
        {
            get { return _operdate; }
            set { _operdate = value; }
        }

        public virtual decimal total_amt
        {
            get { return _totalamt; }
            set { _totalamt = value; }
        }

        #endregion
    }

    #endregion
}
