namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Maps one staff member to one menu function.
    /// </summary>
    public class SatOperGrant
    {
        /// <summary>
        /// 员工编号
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 菜单编号
        /// </summary>
        public virtual string func_id { get; set; }
        /// <summary>
        /// 功能描述
        /// </summary>
        public virtual string grant_string { get; set; }
    }
}
