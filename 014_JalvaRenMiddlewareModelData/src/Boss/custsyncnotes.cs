/*
 * Sync checkpoint for one company, data type and branch, holding the last timestamp reached plus
 * creation and update times. Every member is a plain getter and setter over a private field.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 数据同步节点Model
    /// </summary>
    public class custsyncnotes
    {
        #region Model
        private int _custid;
        public int CustId
        {
            set { _custid = value; }
            get { return _custid; }
        }
        private string _datatype;
        public string DataType
        {
            set { _datatype = value; }
            get { return _datatype; }
        }
        private string _branchno;
        public string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// Timestamp is a string, so any ordering on it is textual unless a caller converts it; for
        /// example "9" sorts after "10".
        /// </summary>
        private string _timestamp;
        public string Timestamp
        {
            set { _timestamp = value; }
            get { return _timestamp; }
        }
        private DateTime _createtime;
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// CreateTime and UpdateTime are non-nullable and read DateTime.MinValue until they are
        /// assigned.
        /// </summary>
        private DateTime _updatetime;
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        #endregion Model
    }
}
