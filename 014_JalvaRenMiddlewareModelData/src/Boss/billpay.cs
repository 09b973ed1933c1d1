/*
 * Carries one payment line of a business bill. It holds the customer and bill it belongs to, the
 * payment method, the amount and the operator, the optional member and on-account parties, and the
 * business date. Each property reads and writes its own private field with no checks, so values
 * pass through as they were set. The last three properties are auto-properties that add a row
 * version, its maximum and a branch number to the same record.
 */
using System;
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class billpay
    {
        /// <summary>
        /// The 64-bit id reads 0 until it is set, so a 0 cannot be told apart from an id that was
        /// never assigned.
        /// </summary>
        private Int64 _flowid;
        /// <summary>          
        /// 日流水增加的全局序列,没有物理意义          
        /// </summary>          
        public Int64 FlowId
        {
            get { return this._flowid; }
            set { this._flowid = value; }
        }

        private int _custid;
        /// <summary>          
        /// 客户编号 相当于加盟商主键          
        /// </summary>          
        public int CustId
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        private string _billno;
        /// <summary>          
        /// 单据编号          
        /// </summary>          
        public string BillNo
        {
            get { return this._billno; }
            set { this._billno = value; }
        }

        private string _paybillno;
        /// <summary>          
        /// 支付单号          
        /// </summary>          
        public string PayBillNo
        {
            get { return this._paybillno; }
            set { this._paybillno = value; }
        }

        private string _payno;
        /// <summary>          
        /// 支付编号          
        /// </summary>          
        public string PayNo
        {
            get { return this._payno; }
            set { this._payno = value; }
        }

        private string _payname;
        /// <summary>          
        /// 支付名称          
        /// </summary>          
        public string PayName
        {
            get { return this._payname; }
            set { this._payname = value; }
        }

        private string _eintype;
        /// <summary>          
        /// 类型          
        /// </summary>          
        public string EInType
        {
            get { return this._eintype; }
            set { this._eintype = value; }
        }

        /// <summary>
        /// Decimal keeps currency amounts exact in base ten, so adding 0.1 ten times gives exactly
        /// 1.0, without the rounding drift a double would show.
        /// </summary>
        private decimal _payamt;
        /// <summary>          
        /// 金额          
        /// </summary>          
        public decimal PayAmt
        {
            get { return this._payamt; }
            set { this._payamt = value; }
        }

        /// <summary>
        /// PayMan holds the operator code and PayManName the display name. The two are set
        /// independently and never checked against each other.
        /// </summary>
        private string _payman;
        /// <summary>          
        /// 操作员          
        /// </summary>          
        public string PayMan
        {
            get { return this._payman; }
            set { this._payman = value; }
        }

        private string _paymanname;
        /// <summary>          
        /// 操作员名称          
        /// </summary>          
        public string PayManName
        {
            get { return this._paymanname; }
            set { this._paymanname = value; }
        }

        private string _paytype;
        /// <summary>          
        /// 付款类型          
        /// </summary>          
        public string PayType
        {
            get { return this._paytype; }
            set { this._paytype = value; }
        }

        /// <summary>
        /// VipNo and VipName, like the ArrearNo and ArrearName pair after them, stay null until
        /// set, and nothing here ties a number to its name.
        /// </summary>
        private string _vipno;
        /// <summary>          
        /// 会员编号          
        /// </summary>          
        public string VipNo
        {
            get { return this._vipno; }
            set { this._vipno = value; }
        }

        private string _vipname;
        /// <summary>          
        /// 会员名称          
        /// </summary>          
        public string VipName
        {
            get { return this._vipname; }
            set { this._vipname = value; }
        }

        private string _arrearno;
        /// <summary>          
        /// 挂账编号          
        /// </summary>          
        public string ArrearNo
        {
            get { return this._arrearno; }
            set { this._arrearno = value; }
        }

        private string _arrearname;
        /// <summary>          
        /// 挂账名称          
        /// </summary>          
        public string ArrearName
        {
            get { return this._arrearname; }
            set { this._arrearname = value; }
        }

        private string _consumeMan;
        /// <summary>          
        /// 消费人DinerOFF          
        /// </summary>          
        public string ConsumeMan
        {
            get { return this._consumeMan; }
            set { this._consumeMan = value; }
        }

        /// <summary>
        /// BusinessDate is a non-nullable DateTime, so an unset record reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _businessdate;
        /// <summary>          
        /// 营业日期          
        /// </summary>          
        public DateTime BusinessDate
        {
            get { return this._businessdate; }
            set { this._businessdate = value; }
        }
        /// <summary>
        /// RowVersion and RowVersionMax are held as strings. Any ordering of them follows string
        /// comparison, under which "9" sorts after "10" ordinally.
        /// </summary>
        public string RowVersion { get; set; }

        public string RowVersionMax { get; set; }

        /// <summary>
        /// Unlike the members above, BranchNo is an auto-property with no named backing field.
        /// </summary>
        public string BranchNo { get; set; }
    }
}
