/*
 * Holds one stock row as plain properties over private fields, keyed by FlowId and CustId and
 * carrying food, item and branch identifiers. StockQty and CostAmt are decimals stored as given,
 * so cost is not derived from quantity here.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class foodstock
	{
        /// <summary>
        /// _flowid is a long while _custid is an int.
        /// </summary>
        private long _flowid;
        private int _custid;
        private string _foodno;
        private string _foodname;
        private string _unit;
        /// <summary>
        /// _itemno and _itemname are independent of _foodno and _foodname; nothing here links a
        /// food to its item.
        /// </summary>
        private string _itemno;
        private string _itemname;
        /// <summary>
        /// _branchno is a string, unlike the int _custid.
        /// </summary>
        private string _branchno;
        /// <summary>
        /// _stockqty and _costamt are decimals defaulting to 0, so an unset row reads as zero stock
        /// and zero cost.
        /// </summary>
        private decimal _stockqty;
        private decimal _costamt;
        /// <summary>
        /// 流水号
        /// </summary>
        public long FlowId
        {
            get { return _flowid; }
            set { _flowid = value; }
        }
        /// <summary>
        /// 客户唯一标示
        /// </summary>
        public int CustId
        {
            get { return _custid; }
            set { _custid = value; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string FoodNo
        {
            get { return _foodno; }
            set { _foodno = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string FoodName
        {
            get { return _foodname; }
            set { _foodname = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>
        /// 抽取项目编号
        /// </summary>
        public string ItemNo
        {
            get { return _itemno; }
            set { _itemno = value; }
        }
        /// <summary>
        /// 抽取项目名称
        /// </summary>
        public string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo
        {
            get { return _branchno; }
            set { _branchno = value; }
        }
        /// <summary>
        /// 当前库存
        /// </summary>
        public decimal StockQty
        {
            // The setter takes any decimal, negative values included.
            get { return _stockqty; }
            set { _stockqty = value; }
        }
        /// <summary>
        /// 当前成本
        /// </summary>
        public decimal CostAmt
        {
            // CostAmt returns the stored value, not a product of StockQty and a unit price.
            get { return _costamt; }
            set { _costamt = value; }
        }
    }
}
