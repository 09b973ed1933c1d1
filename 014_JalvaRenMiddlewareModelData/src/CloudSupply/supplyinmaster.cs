/*
 * Header of a supply delivery. It holds the customer, the supplier, the order number, the totals,
 * the receiving branch, the buyer, the creation time, the delivery person, the contact, a
 * procurement number and an IsPart flag. Each property only reads and writes its own private
 * field. The header has no list of lines, and DataUploadOrder pairs it with a list of
 * supplyindetail items.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class supplyinmaster
    {
        private int _custid;
        public int CustId
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        private string _supno;
        public string SupNo
        {
            get { return this._supno; }
            set { this._supno = value; }
        }

        private string _supname;
        public string SupName
        {
            get { return this._supname; }
            set { this._supname = value; }
        }

        private string _orderid;
        public string OrderId
        {
            get { return this._orderid; }
            set { this._orderid = value; }
        }

        /// <summary>
        /// Qty and Amt are header totals, and nothing here sums them from the lines, so the caller
        /// must set them to match.
        /// </summary>
        private decimal _qty;
        public decimal Qty
        {
            get { return this._qty; }
            set { this._qty = value; }
        }

        private decimal _amt;
        public decimal Amt
        {
            get { return this._amt; }
            set { this._amt = value; }
        }

        /// <summary>
        /// BranchNo and BranchName are stored separately and are not checked against each other.
        /// </summary>
        private string _branchno;
        public string BranchNo
        {
            get { return this._branchno; }
            set { this._branchno = value; }
        }

        private string _branchname;
        public string BranchName
        {
            get { return this._branchname; }
            set { this._branchname = value; }
        }

        private string _buyerno;
        public string BuyerNo
        {
            get { return this._buyerno; }
            set { this._buyerno = value; }
        }

        private string _buyername;
        public string BuyerName
        {
            get { return this._buyername; }
            set { this._buyername = value; }
        }

        /// <summary>
        /// CreateTime is a non-nullable DateTime, so an unset header reads DateTime.MinValue.
        /// </summary>
        private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return this._createtime; }
            set { this._createtime = value; }
        }

        private string _deliveryman;
        public string DeliveryMan
        {
            get { return this._deliveryman; }
            set { this._deliveryman = value; }
        }

        private string _contact;
        public string Contact
        {
            get { return this._contact; }
            set { this._contact = value; }
        }

        private string _procureno;
        public string ProcureNo
        {
            get { return this._procureno; }
            set { this._procureno = value; }
        }

        /// <summary>
        /// IsPart is an int rather than a bool, and this class does not define its values.
        /// </summary>
        private int _isPart;
        public int IsPart
        {
            get { return this._isPart; }
            set { this._isPart = value; }
        }
    }
}
