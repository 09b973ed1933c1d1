/*
 * One payment line of a bill, holding the bill and payment numbers, the method code and name, the
 * amount, payer, member card, credit account, consumer, business date and branch. Each property is
 * a getter and setter over its own private field with no checks, so values pass through unchanged
 * and a field never set keeps its type default.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 支付流水表
    /// </summary>    
    public class billpay0
    {

        #region Model 

        /// <summary>
        /// The constructor is empty, so fields start at their defaults: 0 for numbers, null for
        /// strings and DateTime.MinValue for the date.
        /// </summary>
        public billpay0()
        {
        }

        /// <summary>
        /// The flow Id is a 64-bit long, so values above int.MaxValue (2,147,483,647) still fit,
        /// unlike the int CustId.
        /// </summary>
        private long _flowid;
        /// <summary>
        /// 流水ID
        /// </summary>
        public long FlowId
        {
            get { return _flowid; }
            set { _flowid = value; }
        }
        private int _custid;
        /// <summary>
        /// 企业标识
        /// </summary>
        public int CustId
        {
            get { return _custid; }
            set { _custid = value; }
        }
        private string _billno;
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo
        {
            get { return _billno; }
            set { _billno = value; }
        }
        /// <summary>
        /// BillNo and PayBillNo are independent strings, and nothing here ties a payment to a bill
        /// beyond the values callers assign.
        /// </summary>
        private string _paybillno;
        /// <summary>
        /// 支付单号
        /// </summary>
        public string PayBillNo
        {
            get { return _paybillno; }
            set { _paybillno = value; }
        }
        /// <summary>
        /// PayNo holds the method code and PayName its text, and the class does not keep the two in
        /// step.
        /// </summary>
        private string _payno;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayNo
        {
            get { return _payno; }
            set { _payno = value; }
        }
        private string _payname;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayName
        {
            get { return _payname; }
            set { _payname = value; }
        }
        private string _eintype;
        /// <summary>
        /// 微收银支付类型
        /// </summary>
        public string EInType
        {
            get { return _eintype; }
            set { _eintype = value; }
        }
        /// <summary>
        /// The decimal amount has no sign or range check, so a negative value is stored as given.
        /// </summary>
        private decimal _payamt;
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt
        {
            get { return _payamt; }
            set { _payamt = value; }
        }
        private string _payman;
        /// <summary>
        /// 支付人
        /// </summary>
        public string PayMan
        {
            get { return _payman; }
            set { _payman = value; }
        }
        private string _paymanname;
        /// <summary>
        /// 支付人姓名
        /// </summary>
        public string PayManName
        {
            get { return _paymanname; }
            set { _paymanname = value; }
        }
        /// <summary>
        /// The cash or non-cash marker is a string, so any text is accepted.
        /// </summary>
        private string _paytype;
        /// <summary>
        /// 现金/非现金
        /// </summary>
        public string PayType
        {
            get { return _paytype; }
            set { _paytype = value; }
        }
        private string _vipno;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo
        {
            get { return _vipno; }
            set { _vipno = value; }
        }
        private string _vipname;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string VipName
        {
            get { return _vipname; }
            set { _vipname = value; }
        }
        /// <summary>
        /// ArrearNo and ArrearName both stay null unless assigned.
        /// </summary>
        private string _arrearno;
        /// <summary>
        /// 挂账单位编号
        /// </summary>
        public string ArrearNo
        {
            get { return _arrearno; }
            set { _arrearno = value; }
        }
        private string _arrearname;
        /// <summary>
        /// 挂账单位
        /// </summary>
        public string ArrearName
        {
            get { return _arrearname; }
            set { _arrearname = value; }
        }
        private string _consumeMan;
        /// <summary>
        /// 消费人
        /// </summary>
        public string ConsumeMan
        {
            get { return _consumeMan; }
            set { _consumeMan = value; }
        }
        /// <summary>
        /// The date is a non-nullable DateTime, so an unset business date reads as 0001-01-01 and
        /// date filters can treat it as a real date.
        /// </summary>
        private DateTime _businessdate;
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime BusinessDate
        {
            get { return _businessdate; }
            set { _businessdate = value; }
        }
        private string _branchno;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        #endregion Model
    }


}
