namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 收银机号（自助购设置下拉框）
    /// </summary>
    public class PdaPosCodeModel
    {
        /// <summary>
        /// 收银机号
        /// </summary>
        public string cash_no { get; set; }

        /// <summary>
        /// 收银机号（同 cash_no）
        /// </summary>
        public string CachNo
        {
            get { return cash_no; }
            set { cash_no = value; }
        }
    }
}
