/*
 * Header of a supply order. It holds the customer, the supplier, the order number, the quantity
 * and amount totals, the ordering branch and its address, the buyer, the creation and validity
 * dates, the status, the delivery person and time, and the contact. Each property reads and writes
 * its own private field with no checks or side effects. DataUploadOrder pairs one of these headers
 * with a list of supplyorderdetail lines. The three DateTime members are non-nullable, so any of
 * them that is unset reads DateTime.MinValue.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class supplyordermaster
    {
        private int _custid;
        /// <summary>          
        /// 公司c          
        /// </summary>          
        public int CustId
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        private string _supno;
        /// <summary>          
        /// 供应商c          
        /// </summary>          
        public string SupNo
        {
            get { return this._supno; }
            set { this._supno = value; }
        }

        private string _supname;
        /// <summary>          
        /// 供应商名          
        /// </summary>          
        public string SupName
        {
            get { return this._supname; }
            set { this._supname = value; }
        }

        private string _orderid;
        /// <summary>          
        /// 订单号          
        /// </summary>          
        public string OrderId
        {
            get { return this._orderid; }
            set { this._orderid = value; }
        }

        /// <summary>
        /// Qty and Amt are header totals kept as decimals. Nothing here sums them from the order
        /// lines, so they must be set to agree with the details.
        /// </summary>
        private decimal _qty;
        /// <summary>          
        /// 订货数量          
        /// </summary>          
        public decimal Qty
        {
            get { return this._qty; }
            set { this._qty = value; }
        }

        private decimal _amt;
        /// <summary>          
        /// 订货金额          
        /// </summary>          
        public decimal Amt
        {
            get { return this._amt; }
            set { this._amt = value; }
        }

        private string _branchno;
        /// <summary>          
        /// 订货门店          
        /// </summary>          
        public string BranchNo
        {
            get { return this._branchno; }
            set { this._branchno = value; }
        }

        private string _branchname;
        /// <summary>          
        /// 订货名称          
        /// </summary>          
        public string BranchName
        {
            get { return this._branchname; }
            set { this._branchname = value; }
        }

        /// <summary>
        /// BuyerNo and BuyerName, like SupNo and SupName, are code-and-name pairs that are set
        /// separately.
        /// </summary>
        private string _buyerno;
        /// <summary>          
        /// 采购员c          
        /// </summary>          
        public string BuyerNo
        {
            get { return this._buyerno; }
            set { this._buyerno = value; }
        }

        private string _buyername;
        /// <summary>          
        /// 采购员名          
        /// </summary>          
        public string BuyerName
        {
            get { return this._buyername; }
            set { this._buyername = value; }
        }

        private DateTime _createtime;
        /// <summary>          
        /// 建单时间          
        /// </summary>          
        public DateTime CreateTime
        {
            get { return this._createtime; }
            set { this._createtime = value; }
        }

        /// <summary>
        /// ValidDate is set independently of CreateTime, and nothing here checks that it comes
        /// later.
        /// </summary>
        private DateTime _validdate;
        /// <summary>
        /// 订货有效日期          
        /// </summary>
        public DateTime ValidDate
        {
            get { return this._validdate; }
            set { this._validdate = value; }
        }

        private string _branchaddr;
        /// <summary>
        /// 门店地址         
        /// </summary>
        public string BranchAddr
        {
            get { return this._branchaddr; }
            set { this._branchaddr = value; }
        }

        /// <summary>
        /// A new instance starts with Status 0, the first code in the list, and every other code
        /// must be set explicitly. Because the status is stored as an int, any value is accepted,
        /// whether it is listed or not.
        /// </summary>
        private int _status;
        /// <summary>
        /// 0_订单建立 1_订单确认 2_订单拒绝 3_部分接单 5_门店下载
        /// </summary>
        public int Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private string _deliveryman;
        /// <summary>
        /// 配送人            
        /// </summary>
        public string DeliveryMan
        {
            get { return this._deliveryman; }
            set { this._deliveryman = value; }
        }

        /// <summary>
        /// DeliveryTime has no nullable form, so a missing delivery time shows only as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _deliverytime;
        /// <summary>
        /// 配送时间            
        /// </summary>
        public DateTime DeliveryTime
        {
            get { return this._deliverytime; }
            set { this._deliverytime = value; }
        }

        /// <summary>
        /// Contact is a free string with no format checks.
        /// </summary>
        private string _contact;
        /// <summary>
        /// 联系方式            
        /// </summary>
        public string Contact
        {
            get { return this._contact; }
            set { this._contact = value; }
        }
    }
}
