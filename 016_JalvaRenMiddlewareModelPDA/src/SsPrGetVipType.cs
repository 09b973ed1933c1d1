namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 会员类型（ss_pr_get_viptype_list 的结果行）
    /// </summary>
    public class SsPrGetVipType
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public string type_no { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string type_name { get; set; }
    }
}
