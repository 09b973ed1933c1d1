namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Staff record; oper_status is Y when usable and N when not.
    /// </summary>
    public class SatOperator
    {
        /// <summary>
        /// 职员编码
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 职员名称
        /// </summary>
        public virtual string oper_name { get; set; }
        /// <summary>
        /// 职员密码过程码
        /// </summary>
        public virtual string oper_pw { get; set; }
        /// <summary>
        /// 状态
        /// N 不可用 Y 可用
        /// </summary>
        public virtual string oper_status { get; set; }
        /// <summary>
        /// 过期日期
        /// </summary>
        public virtual string Oper_grant { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public virtual string oper_Role { get; set; }
        /// <summary>
        /// 定价权限
        /// </summary>
        public virtual string price_range { get; set; }
    }
}
