/*
 * Holds one bill line as mutable properties, each a plain get and set over a private field. It
 * carries the same fields as foodbills, BranchNo included, but has no RowVersion or RowVersionMax,
 * so it holds no version string. Prices, quantities, amounts, discounts and rates are decimals
 * stored as given, and none is computed from another.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// A new instance starts with null strings, zero decimals and DateTime.MinValue dates.
    /// </summary>
    public class foodbills0
	{
        /// <summary>
        /// _flowid is a long while _custid is an int.
        /// </summary>
        private long _flowid;
        private int _custid;
        /// <summary>
        /// _billno matches the BillNo property on foodbill0; _foodbillno is a second, independent
        /// string.
        /// </summary>
        private string _billno;
        private string _foodbillno;
        private string _bigclsno;
        private string _bigclsname;
        private string _litclsno;
        private string _litclsname;
        private string _discountman;
        private string _discountreason;
        private string _foodno;
        private string _foodname;
        private string _unit;
        private string _presentbackman;
        /// <summary>
        /// Price, quantity and amount are independent: Price 8 and Qty 3 leave Amount at 0 until a
        /// caller sets it to 24 or any other value.
        /// </summary>
        private decimal _price;
        private decimal _qty;
        private decimal _amount;
        /// <summary>
        /// _disamt, _disamtfood and _disamts, and the rates _disrate and _disratefood, are stored
        /// apart, and none is derived from another.
        /// </summary>
        private decimal _disamt;
        /// <summary>
        /// _suitflag is a string, so its allowed values are not fixed by this class.
        /// </summary>
        private string _suitflag;
        private decimal _disamtfood;
        private decimal _disamts;
        private decimal _disrate;
        private decimal _disratefood;
        private decimal _extprice;
        private DateTime _createtime;
        private string _retsendflag;
        private string _made;
        private string _retsendremark;
        private DateTime _businessdate;
        /// <summary>
        /// _branchno backs BranchNo here; in foodbills the same data is an auto-property with no
        /// named field.
        /// </summary>
        private string _branchno;
        private string _serviceMan;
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
        public string BillNo
        {
            get { return _billno; }
            set { _billno = value; }
        }
        public string FoodBillNo
        {
            get { return _foodbillno; }
            set { _foodbillno = value; }
        }
        public string BigClsNo
        {
            get { return _bigclsno; }
            set { _bigclsno = value; }
        }
        public string BigClsName
        {
            get { return _bigclsname; }
            set { _bigclsname = value; }
        }
        public string LitClsNo
        {
            get { return _litclsno; }
            set { _litclsno = value; }
        }
        public string LitClsName
        {
            get { return _litclsname; }
            set { _litclsname = value; }
        }
        public string DiscountMan
        {
            get { return _discountman; }
            set { _discountman = value; }
        }
        public string DiscountReason
        {
            get { return _discountreason; }
            set { _discountreason = value; }
        }
        public string FoodNo
        {
            get { return _foodno; }
            set { _foodno = value; }
        }
        public string FoodName
        {
            get { return _foodname; }
            set { _foodname = value; }
        }
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        public string PresentBackMan
        {
            get { return _presentbackman; }
            set { _presentbackman = value; }
        }
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        public decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        /// <summary>
        /// Amount returns only what was stored, not Price times Qty.
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public decimal DisAmt
        {
            get { return _disamt; }
            set { _disamt = value; }
        }
        public string SuitFlag
        {
            get { return _suitflag; }
            set { _suitflag = value; }
        }
        public decimal DisAmtFood
        {
            get { return _disamtfood; }
            set { _disamtfood = value; }
        }
        public decimal DisAmts
        {
            get { return _disamts; }
            set { _disamts = value; }
        }
        public decimal DisRate
        {
            get { return _disrate; }
            set { _disrate = value; }
        }
        public decimal DisRateFood
        {
            get { return _disratefood; }
            set { _disratefood = value; }
        }
        public decimal ExtPrice
        {
            get { return _extprice; }
            set { _extprice = value; }
        }
        /// <summary>
        /// CreateTime and BusinessDate read DateTime.MinValue until assigned.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public string RetSendFlag
        {
            get { return _retsendflag; }
            set { _retsendflag = value; }
        }
        public string Made
        {
            get { return _made; }
            set { _made = value; }
        }
        public string RetSendRemark
        {
            get { return _retsendremark; }
            set { _retsendremark = value; }
        }
        public DateTime BusinessDate
        {
            get { return _businessdate; }
            set { _businessdate = value; }
        }
        /// <summary>
        /// BranchNo reads null until set.
        /// </summary>
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        public string ServiceMan
        {
            get { return _serviceMan; }
            set { _serviceMan = value; }
        }
    }
}
