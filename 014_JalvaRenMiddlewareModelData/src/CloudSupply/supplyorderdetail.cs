/*
 * One line of a supply order. It holds the customer and order ids, the item number, sub-number,
 * name, unit and size, the price, quantity and amount, an actual quantity and a branch number.
 * Each property reads and writes its own private field with no checks. Unlike the delivery and
 * return lines, it has RealQty but no RealPrice or RealAmt, and it carries its own BranchNo.
 */
namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class supplyorderdetail
    {
        private long _id;
        public long Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private int _custid;
        public int CustId
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        private string _orderid;
        public string OrderId
        {
            get { return this._orderid; }
            set { this._orderid = value; }
        }

        private string _itemno;
        public string ItemNo
        {
            get { return this._itemno; }
            set { this._itemno = value; }
        }

        private string _itemsubno;
        public string ItemSubNo
        {
            get { return this._itemsubno; }
            set { this._itemsubno = value; }
        }

        private string _itemname;
        public string ItemName
        {
            get { return this._itemname; }
            set { this._itemname = value; }
        }

        private string _unit;
        public string Unit
        {
            get { return this._unit; }
            set { this._unit = value; }
        }

        private string _itemsize;
        public string ItemSize
        {
            get { return this._itemsize; }
            set { this._itemsize = value; }
        }

        private decimal _price;
        public decimal Price
        {
            get { return this._price; }
            set { this._price = value; }
        }

        /// <summary>
        /// Amt is stored, not derived. With Price 3.00 and Qty 5, it stays 0 until a caller sets
        /// 15.00.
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
        /// RealQty defaults to 0, the same value an explicit zero gives, so an unset actual
        /// quantity cannot be told apart from a quantity of zero.
        /// </summary>
        private decimal _realqty;
        public decimal RealQty
        {
            get { return this._realqty; }
            set { this._realqty = value; }
        }

        private string _branchno;
        public string BranchNo
        {
            get { return this._branchno; }
            set { this._branchno = value; }
        }
    }
}
