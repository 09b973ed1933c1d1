/*
 * One line item of a supply return. It holds the customer and order it belongs to, the item's
 * number, sub-number, name, unit and size, and the price, quantity and amount alongside their Real
 * counterparts. Each property reads and writes its own private field with no checks. Nothing here
 * computes Amt or RealAmt, so the caller must set every figure itself. DataUploadOrder carries a
 * list of these lines next to a supplyreturnmaster.
 */
namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class supplyreturndetail
    {
        /// <summary>
        /// The line id is a long while CustId is an int, so an id above 2,147,483,647 fits here but
        /// would not fit in CustId.
        /// </summary>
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

        /// <summary>
        /// Price, Qty and Amt default to 0. For example, Price 1.20 and Qty 5 leave Amt at 0 until
        /// 6.00 is set.
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return this._price; }
            set { this._price = value; }
        }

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
        /// The Real fields hold a second set of figures beside the first, for example Qty 5 and
        /// RealQty 4 when the two differ.
        /// </summary>
        private decimal _realprice;
        public decimal RealPrice
        {
            get { return this._realprice; }
            set { this._realprice = value; }
        }

        private decimal _realqty;
        public decimal RealQty
        {
            get { return this._realqty; }
            set { this._realqty = value; }
        }

        private decimal _realamt;
        public decimal RealAmt
        {
            get { return this._realamt; }
            set { this._realamt = value; }
        }
    }
}
