namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 收银员（自助购设置下拉框）
    /// </summary>
    public class PdaCashierModel
    {
        /// <summary>
        /// 收银员编码
        /// </summary>
        public string cashier_no { get; set; }

        /// <summary>
        /// 收银员名称
        /// </summary>
        public string cashier_name { get; set; }

        /// <summary>
        /// 收银员编码（同 cashier_no）
        /// </summary>
        public string CashierNo
        {
            get { return cashier_no; }
            set { cashier_no = value; }
        }

        /// <summary>
        /// 收银员名称（同 cashier_name）
        /// </summary>
        public string CashierName
        {
            get { return cashier_name; }
            set { cashier_name = value; }
        }
    }
}
