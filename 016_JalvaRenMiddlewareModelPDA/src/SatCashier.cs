namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Cashier login data; cashier_pw holds a processed password value rather than plain text.
    /// </summary>
    public class SatCashier
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string cashier_id { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public virtual string cashier_name { get; set; }
        /// <summary>
        /// 操作员密码过程码
        /// </summary>
        public virtual string cashier_pw { get; set; }
    }
}
