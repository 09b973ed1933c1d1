/*
 * Line row of a sheet with place, item, standard, unit, actual quantity and five remark slots.
 * Each property forwards to one backing field, so quantities start at 0 and strings at null.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitFhDetail

    /// <summary>
    /// BitFhDetail object for NHibernate mapped table 'Bit_FhDetail'.
    /// </summary>
    public class BitFhDetail
    {
        #region Member Variables

        protected string _fksheetno;
        protected string _fplacenumber;
        protected string _fitemsubno;
        protected string _fitemname;
        protected string _fstandard;
        protected string _funit;
        /// <summary>
        /// Private where the other fields are protected, so a subclass reaches this value only
        /// through F_Actualqty.
        /// </summary>
        private decimal _actualqty;
        protected string _fremark;
        protected string _fremark1;
        protected string _fremark2;
        protected string _fremark3;
        /// <summary>
        /// The fourth remark is a Decimal and defaults to 0, while the first three remarks are
        /// strings that default to null.
        /// </summary>
        protected Decimal _fremark4;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all twelve fields at their defaults.
        /// </summary>
        public BitFhDetail() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// 方便表体通过一个编号对应表头
        /// </summary>
        public virtual string Fk_Sheetno
        {
            get { return _fksheetno; }
            set { _fksheetno = value; }
        }

        /// <summary>
        /// Text codes such as the place number keep any leading zeros, since nothing here converts
        /// them to numbers.
        /// </summary>
        public virtual string F_PlaceNumber
        {
            get { return _fplacenumber; }
            set { _fplacenumber = value; }
        }

        public virtual string F_Itemsubno
        {
            get { return _fitemsubno; }
            set { _fitemsubno = value; }
        }

        public virtual string F_ItemName
        {
            get { return _fitemname; }
            set { _fitemname = value; }
        }

        public virtual string F_standard
        {
            get { return _fstandard; }
            set { _fstandard = value; }
        }

        public virtual string F_Unit
        {
            get { return _funit; }
            set { _funit = value; }
        }

        /// <summary>
        /// A decimal, so fractional quantities like 2.5 are held exactly; no sign or range check
        /// runs on set.
        /// </summary>
        public virtual decimal F_Actualqty
        {
            get { return _actualqty; }
            set { _actualqty = value; }
        }

        public virtual string F_remark
        {
            get { return _fremark; }
            set { _fremark = value; }
        }

        public virtual string F_remark1
        {
            get { return _fremark1; }
            set { _fremark1 = value; }
        }

        public virtual string F_remark2
        {
            get { return _fremark2; }
            set { _fremark2 = value; }
        }

        public virtual string F_remark3
        {
            get { return _fremark3; }
            set { _fremark3 = value; }
        }

        public virtual Decimal F_remark4
        {
            get { return _fremark4; }
            set { _fremark4 = value; }
        }

        #endregion
    }

    #endregion
}
