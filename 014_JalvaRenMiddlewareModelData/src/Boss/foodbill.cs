/*
 * Restaurant bill header holding identity and branch, the staff who opened, discounted, served,
 * settled, reversed or refunded the bill, table and member, key times, status, guest count,
 * amounts and rates, order type, refund data and row-version strings. Each property only stores
 * what it is given, and none computes or checks another, so sale, due, paid and discount amounts
 * agree only if the code that fills them keeps them so. Earlier members use explicit private
 * fields and later ones use auto-properties; both behave the same.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 账单
    /// </summary>    
    public class foodbill
    {

        #region Model 

        /// <summary>
        /// The constructor is empty, so bools start false, numbers 0, strings null and every
        /// DateTime at DateTime.MinValue.
        /// </summary>
        public foodbill()
        {
        }

        /// <summary>
        /// The flow Id is a long and can exceed 2,147,483,647, unlike CustId.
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
        /// <summary>
        /// CustId is a non-nullable int, so an unset value reads as 0.
        /// </summary>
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
        /// UnsettleFlag and SettleFlag are two separate bools rather than one state; both default
        /// to false, and nothing here stops both being true, so readers must check each.
        /// </summary>
        private bool _unsettleflag;
        /// <summary>
        /// 日结反开标志
        /// </summary>
        public bool UnsettleFlag
        {
            get { return _unsettleflag; }
            set { _unsettleflag = value; }
        }
        private bool _settleflag;
        /// <summary>
        /// 日结标志
        /// </summary>
        public bool SettleFlag
        {
            get { return _settleflag; }
            set { _settleflag = value; }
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
        private string _branchname;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName
        {
            get { return _branchname; }
            set { _branchname = value; }
        }
        /// <summary>
        /// Each staff role is kept as an Id and name pair (CreateMan and CreateManName, DiscountMan
        /// and DiscountManName, and so on); the pairs are set independently and can disagree, and
        /// Serman has only an Id.
        /// </summary>
        private string _createman;
        /// <summary>
        /// 开单人
        /// </summary>
        public string CreateMan
        {
            get { return _createman; }
            set { _createman = value; }
        }
        private string _createmanname;
        /// <summary>
        /// 开单人名称
        /// </summary>
        public string CreateManName
        {
            get { return _createmanname; }
            set { _createmanname = value; }
        }
        private string _discountman;
        /// <summary>
        /// 折扣人
        /// </summary>
        public string DiscountMan
        {
            get { return _discountman; }
            set { _discountman = value; }
        }
        private string _discountmanname;
        /// <summary>
        /// 折扣人名称
        /// </summary>
        public string DiscountManName
        {
            get { return _discountmanname; }
            set { _discountmanname = value; }
        }
        /// <summary>
        /// The discount and full-reduction reasons are free text with no length limit in this
        /// class.
        /// </summary>
        private string _discurreason;
        /// <summary>
        /// 折扣原因
        /// </summary>
        public string DisCurReason
        {
            get { return _discurreason; }
            set { _discurreason = value; }
        }
        private string _disfullreason;
        /// <summary>
        /// 满减原因
        /// </summary>
        public string DisFullReason
        {
            get { return _disfullreason; }
            set { _disfullreason = value; }
        }
        private string _serman;
        /// <summary>
        /// 主服务员
        /// </summary>
        public string Serman
        {
            get { return _serman; }
            set { _serman = value; }
        }
        private string _settleman;
        /// <summary>
        /// 结账人
        /// </summary>
        public string SettleMan
        {
            get { return _settleman; }
            set { _settleman = value; }
        }
        private string _settlemanname;
        /// <summary>
        /// 结账人名称
        /// </summary>
        public string SettleManName
        {
            get { return _settlemanname; }
            set { _settlemanname = value; }
        }
        /// <summary>
        /// TableNo and TableName are both strings and stay null if unset.
        /// </summary>
        private string _tableno;
        /// <summary>
        /// 台位编号
        /// </summary>
        public string TableNo
        {
            get { return _tableno; }
            set { _tableno = value; }
        }
        private string _tablename;
        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
        /// <summary>
        /// The reversal operator pair is separate from the UnsettleFlag bool, so setting these
        /// names does not set the flag.
        /// </summary>
        private string _unsettleman;
        /// <summary>
        /// 反结账
        /// </summary>
        public string UnSettleMan
        {
            get { return _unsettleman; }
            set { _unsettleman = value; }
        }
        private string _unsettlemanname;
        /// <summary>
        /// 反结账名称
        /// </summary>
        public string UnSettleManName
        {
            get { return _unsettlemanname; }
            set { _unsettlemanname = value; }
        }
        /// <summary>
        /// VipNo and VipName stay null unless assigned.
        /// </summary>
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
        /// BusinessDate, CreateTime and SettleTime are non-nullable, as is the auto-property
        /// UnSettleDate further down, so a bill not yet settled still reads SettleTime as
        /// 0001-01-01 00:00:00 unless a caller sets it.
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
        private DateTime _createtime;
        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private DateTime _settletime;
        /// <summary>
        /// 结账时间
        /// </summary>
        public DateTime SettleTime
        {
            get { return _settletime; }
            set { _settletime = value; }
        }
        /// <summary>
        /// Status is a string, so its codes compare as text ("2", not 2), and any other text is
        /// accepted.
        /// </summary>
        private string _status;
        /// <summary>
        /// 状态：0-开台、1-挂账、2-已付清、3-台位归集、4-已退菜
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// The guest count is an int with no lower bound, so 0 or a negative value is stored as
        /// given.
        /// </summary>
        private int _guestnum;
        /// <summary>
        /// 来客数
        /// </summary>
        public int GuestNum
        {
            get { return _guestnum; }
            set { _guestnum = value; }
        }
        /// <summary>
        /// DisAmt, DisCurAmt and DisFullAmt are separate decimals, so setting DisCurAmt to 10
        /// leaves DisAmt at whatever it held before.
        /// </summary>
        private decimal _disamt;
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DisAmt
        {
            get { return _disamt; }
            set { _disamt = value; }
        }
        private decimal _discuramt;
        /// <summary>
        /// 折扣商品金额
        /// </summary>
        public decimal DisCurAmt
        {
            get { return _discuramt; }
            set { _discuramt = value; }
        }
        private decimal _disfullamt;
        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal DisFullAmt
        {
            get { return _disfullamt; }
            set { _disfullamt = value; }
        }
        /// <summary>
        /// The rates are plain decimals with no fixed scale, and the class does not say whether a
        /// rate is stored as 0.9 or as 90.
        /// </summary>
        private decimal _disrate;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal DisRate
        {
            get { return _disrate; }
            set { _disrate = value; }
        }
        private decimal _discurrate;
        /// <summary>
        /// 折扣商品率
        /// </summary>
        public decimal DisCurRate
        {
            get { return _discurrate; }
            set { _discurrate = value; }
        }
        /// <summary>
        /// EraseAmt is its own decimal and is not subtracted from any other amount here.
        /// </summary>
        private decimal _eraseamt;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal EraseAmt
        {
            get { return _eraseamt; }
            set { _eraseamt = value; }
        }
        /// <summary>
        /// SaleAmt defaults to 0m, so a zero can mean either an empty bill or a value never set.
        /// </summary>
        private decimal _saleamt;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt
        {
            get { return _saleamt; }
            set { _saleamt = value; }
        }
        /// <summary>
        /// No rule ties OughtAmt to PayAmt, so OughtAmt 100, PayAmt 98 and RoundAmt 0 are stored as
        /// given without error.
        /// </summary>
        private decimal _oughtamt;
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal OughtAmt
        {
            get { return _oughtamt; }
            set { _oughtamt = value; }
        }
        private decimal _payamt;
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt
        {
            get { return _payamt; }
            set { _payamt = value; }
        }
        /// <summary>
        /// The member top-up bonus is its own decimal, and this class adds it to no other amount.
        /// </summary>
        private decimal _presentamt;
        /// <summary>
        /// 会员充值赠送金额
        /// </summary>
        public decimal PresentAmt
        {
            get { return _presentamt; }
            set { _presentamt = value; }
        }
        /// <summary>
        /// RoundAmt is a decimal, so a fraction such as 0.35 is held exactly, without binary
        /// floating-point error.
        /// </summary>
        private decimal _roundamt;
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal RoundAmt
        {
            get { return _roundamt; }
            set { _roundamt = value; }
        }
    
        /// <summary>
        /// The order type is free text rather than an enum, so any spelling is accepted.
        /// </summary>
        private string _ordertype;
        /// <summary>
        /// 订单类型：堂食、外带、外送
        /// </summary>
        public string OrderType
        {
            get { return _ordertype; }
            set { _ordertype = value; }
        }
        /// <summary>
        /// RefundFlag defaults to false and RefundId stays null until set; the class does not keep
        /// the flag and the Id in step.
        /// </summary>
        private bool _refundflag;
        /// <summary>
        /// 冲账标识
        /// </summary>
        public bool RefundFlag
        {
            get { return _refundflag; }
            set { _refundflag = value; }
        }
        private string _refundid;
        /// <summary>
        /// 冲账单号
        /// </summary>
        public string RefundId
        {
            get { return _refundid; }
            set { _refundid = value; }
        }
        /// <summary>
        /// 冲账人编号
        /// </summary>
        public string RefundMan { set; get; }
        /// <summary>
        /// 冲账人姓名
        /// </summary>
        public string RefundManName { set; get; }
        /// <summary>
        /// 免单原因
        /// </summary>
        public string FreeReason { get; set; }
        /// <summary>
        /// 开单反结账时间
        /// </summary>
        public DateTime UnSettleDate { get; set; }
        /// <summary>
        /// 开单反结账原因
        /// </summary>
        public string UnSettleReason { get; set; }
        /// <summary>
        /// 冲账原因
        /// </summary>
        public string RefundReason { get; set; }
        /// <summary>
        /// 单折扣人编码
        /// </summary>
        public string CurDiscountMan { get; set; }
        /// <summary>
        /// 单折扣人名称
        /// </summary>
        public string CurDiscountManName { get; set; }
        /// <summary>
        /// 26Web行版本主键
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 45分钟数据处理，记录处理到的最大行版本号
        /// </summary>
        public string RowVersionMax { get; set; }
        #endregion Model

    }
}
