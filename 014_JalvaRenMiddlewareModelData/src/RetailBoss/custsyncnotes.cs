/*
 * One sync note: a customer ID, a data type, a branch number and a timestamp kept as text, plus
 * creation and update times. Every property reads and writes its private field unchanged, with no
 * checks.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.RetailBoss
{
    /// <summary>
    /// Model _custsyncnotes。
    /// 同步信息
    /// </summary>
    public class custsyncnotes
    {
        #region Model

        /// <summary>
        /// An unset CustId reads as 0.
        /// </summary>
        private int _custid;
        private string _datatype;
        private string _branchno;
        /// <summary>
        /// The timestamp stays a string. It is never parsed, so its format is whatever the caller
        /// supplies.
        /// </summary>
        private string _timestamp;
        /// <summary>
        /// DateTime is a value type, so an unset creation or update time reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _createtime;
        private DateTime _updatetime;
        /// <summary>
        /// 顾客ID
        /// </summary>
        public int CustId
        {
            set { _custid = value; }
            get { return _custid; }
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            set { _datatype = value; }
            get { return _datatype; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string Timestamp
        {
            set { _timestamp = value; }
            get { return _timestamp; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }

        #endregion Model

    }
}
