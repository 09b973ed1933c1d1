/*
 * Stock record for one item variant at one branch under a customer. It holds the item number,
 * variant number and name, the branch code and name, the stock quantity and the cost. Each
 * property copies its value to and from a private field unchanged, so no rule links the fields.
 */
namespace JalvaRen.Middleware.Model.Data.RetailBoss
{
    /// <summary>
    /// Model _itemstock。
    /// 商品库存
    /// </summary>
    public class itemstock
    {
        #region Model

        /// <summary>
        /// An unset customer ID reads as 0.
        /// </summary>
        private int _custid;
        private string _itemNo;
        private string _itemSubNo;
        private string _itemName;
        private string _branchno;
        private string _branchname;
        /// <summary>
        /// Decimal allows fractional quantities. An unset value reads as 0, the same as a real zero
        /// stock.
        /// </summary>
        private decimal _stockqty;
        /// <summary>
        /// Stored as supplied. The class does not derive it from StockQty or any other field.
        /// </summary>
        private decimal _costamt;
        /// <summary>
        /// 顾客ID
        /// </summary>
        public int CustId
        {
            set { _custid = value; }
            get { return _custid; }
        }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemNo
        {
            set { _itemNo = value; }
            get { return _itemNo; }
        }
        /// <summary>
        /// 规格货号
        /// </summary>
        public string ItemSubNo
        {
            set { _itemSubNo = value; }
            get { return _itemSubNo; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            set { _itemName = value; }
            get { return _itemName; }
        }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName
        {
            set { _branchname = value; }
            get { return _branchname; }
        }
        /// <summary>
        /// 商品库存数量
        /// </summary>
        public decimal StockQty
        {
            set { _stockqty = value; }
            get { return _stockqty; }
        }
        /// <summary>
        /// 商品成本价
        /// </summary>
        public decimal CostAmt
        {
            set { _costamt = value; }
            get { return _costamt; }
        }

        #endregion Model

    }
}
