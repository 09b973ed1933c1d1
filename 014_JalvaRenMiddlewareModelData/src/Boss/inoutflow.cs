/*
 * Holds one money movement as plain properties over private fields: ids, an order id, business
 * date, amount, the InoutFlag bool, a remark, branch and operator. InoutFlag is stored apart from
 * Amt, so the sign of Amt and the flag are not tied together here.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class inoutflow
	{
        private long _flowid;
        private int _custid;
        /// <summary>
        /// _id is an int alongside the long _flowid; this class does not relate the two.
        /// </summary>
        private int _id;
        private string _orderid;
        private DateTime _businessdate;
        /// <summary>
        /// _amt defaults to 0 and _inoutflag to false.
        /// </summary>
        private decimal _amt;
        private bool _inoutflag;
        private string _remark;
        private string _branchno;
        private string _operid;
        private string _opername;
        /// <summary>
        /// _opertime and _businessdate are separate DateTime values, each DateTime.MinValue until
        /// set.
        /// </summary>
        private DateTime _opertime;
        public long FlowId
        {
            get { return _flowid; }
            set { _flowid = value; }
        }
        public int CustId
        {
            get { return _custid; }
            set { _custid = value; }
        }
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public DateTime BusinessDate
        {
            get { return _businessdate; }
            set { _businessdate = value; }
        }
        public decimal Amt
        {
            get { return _amt; }
            set { _amt = value; }
        }
        public bool InoutFlag
        {
            get { return _inoutflag; }
            set { _inoutflag = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        /// <summary>
        /// OperId and OperName are independent strings; nothing checks that they match.
        /// </summary>
        public string OperId
        {
            get { return _operid; }
            set { _operid = value; }
        }
        public string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }
        public DateTime OperTime
        {
            get { return _opertime; }
            set { _opertime = value; }
        }
    }
}
